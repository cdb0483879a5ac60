/*
 * Exposes the shared BugTrackerViewModel.Instance through an instance property.
 */
namespace BugTrackerDragDrop.ViewModels
{
    public class BugTrackerProxy
    {
        public BugTrackerViewModel Instance
        {
            get { return BugTrackerViewModel.Instance; }
        }
    }
}
