/*
 * Declares an empty public class with no members or behavior.
 */
namespace SysaRix.BrareRix
{
    public class CyvoLin
    {
    }
}
