/*
 * Declares an empty model class; no fields or properties are defined.
 */
namespace EvreTix.Model
{
    public class M_MisInfo
    {
    }
}
