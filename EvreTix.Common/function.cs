/*
 * Tells whether text parses as a decimal number using the current culture's number format.
 */
namespace EvreTix.Common
{
    public class function
    {
        /// <summary>是否为数字，null时为false</summary>
        public static bool IsNumeric(string input)
        {
            decimal result;
            return decimal.TryParse(input, out result);
        }
    }
}
