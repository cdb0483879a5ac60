namespace BugTrackerDragDrop.ViewModels
{
    public class BugStatusViewModel
    {
        /// <summary>
        /// One shared instance a status, so statuses compare by reference.
        /// </summary>
        public static readonly BugStatusViewModel Open = new BugStatusViewModel("Open");
        public static readonly BugStatusViewModel Closed = new BugStatusViewModel("Closed");

        private readonly string name;

        private BugStatusViewModel(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
