/*
 * Holds a bug's title, status, owner and selection flag. Each setter raises PropertyChanged with
 * the property's name only when the new value differs. These notifications are what let the
 * tracker's live queries, such as UnassignedBugs, re-filter when Owner changes.
 */
namespace BugTrackerDragDrop.ViewModels
{
    public class BugViewModel : ViewModelBase
    {
        private string title;
        private BugStatusViewModel status;
        private TeamMemberViewModel owner;
        private bool isSelected;

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Strings compare by value here, so assigning an equal title raises nothing.
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        public BugStatusViewModel Status
        {
            get
            {
                return status;
            }
            set
            {
                // Statuses are shared instances, so comparing references is enough to detect a
                // real change.
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        public TeamMemberViewModel Owner
        {
            get
            {
                return owner;
            }
            set
            {
                // Any owner change, including one to or from null, notifies listeners; that
                // notification moves the bug in or out of the unassigned list.
                if (owner != value)
                {
                    owner = value;
                    OnPropertyChanged("Owner");
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
    }
}
