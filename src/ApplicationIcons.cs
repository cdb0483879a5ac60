/*
 * Two constant image paths, both rooted at /Images, for use as icon sources.
 */
namespace BugTrackerDragDrop
{
    public static class ApplicationIcons
    {
        public const string AddToTeam = "/Images/AddToTeam.png";
        public const string AssignTo = "/Images/AssignTo.png";
    }
}
