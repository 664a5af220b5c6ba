/*
 * Converts text to an integer, returning 0 when it is null, empty, non-numeric or out of range.
 */
namespace EvreTix.Common
{
    public class DataConverter
    {
        /// <summary>把字符串转为整数，空或非数字时为0</summary>
        public static int CLng(string input)
        {
            int result;
            int.TryParse(input, out result);
            return result;
        }
    }
}
