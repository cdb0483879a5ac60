/*
 * Holds a team member's team and full name, each raising PropertyChanged only when the value
 * changes. A null Team places the member at the tracker's top level, and the data loader matches
 * bug owners by FullName.
 */
namespace BugTrackerDragDrop.ViewModels
{
    public class TeamMemberViewModel : ViewModelBase
    {
        private TeamViewModel team;
        private string fullName;

        public TeamViewModel Team
        {
            get
            {
                return team;
            }
            set
            {
                // Changing Team is how a member moves between teams; this notification is what
                // lets the team lists and the top-level list re-filter.
                if (team != value)
                {
                    team = value;
                    OnPropertyChanged("Team");
                }
            }
        }

        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                if (fullName != value)
                {
                    fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }
    }
}
