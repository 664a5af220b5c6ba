/*
 * Declares a class in the business namespace with no members or behavior.
 */
namespace EvreTix.BLL
{
    public class B_MailSet
    {
    }
}
