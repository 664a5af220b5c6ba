/*
 * Declares an empty model class with no properties to carry data.
 */
namespace EvreTix.Model
{
    public class M_MailSet
    {
    }
}
