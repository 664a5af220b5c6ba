/*
 * Holds a project's TargetID, which starts as an empty string rather than null.
 */
namespace EvreTix.Model
{
    public class M_Projects
    {
        public string TargetID { get; set; } = "";
    }
}
