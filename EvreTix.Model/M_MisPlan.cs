/*
 * Declares a model class in the Model namespace without any members.
 */
namespace EvreTix.Model
{
    public class M_MisPlan
    {
    }
}
