/*
 * F extends string as a shorthand for string.Format with the given arguments.
 */
namespace BugTrackerDragDrop
{
    public static class Extensions
    {
        public static string F(this string target, params object[] args)
        {
            return string.Format(target, args);
        }
    }
}
