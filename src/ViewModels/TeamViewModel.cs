/*
 * Represents a team in a hierarchy whose structure lives in the flat AllTeams and AllTeamMembers
 * collections of BugTrackerViewModel.Instance. Subteams and members are not stored here. They are
 * found by filtering those collections for items whose ParentTeam or Team is this instance, and
 * Children joins both results. Each sequence is built with Bindable.Linq on its first read and
 * then cached in a field.
 */
using System.Collections.Generic;
using System.Linq;
using Bindable.Linq;

namespace BugTrackerDragDrop.ViewModels
{
    public class TeamViewModel : ViewModelBase, IInfoProvider
    {
        private TeamViewModel parentTeam;
        private IEnumerable<object> children;
        private IEnumerable<TeamViewModel> teams;
        private IEnumerable<TeamMemberViewModel> members;
        private string name;
        private bool isCompared;

        public TeamViewModel ParentTeam
        {
            get
            {                
                return parentTeam;
            }
            set
            {
                if (parentTeam != value)
                {
                    parentTeam = value;
                    OnPropertyChanged("ParentTeam");
                }
            }
        }

        public IEnumerable<object> Children
        {
            get
            {
                // Concat puts every subteam before every member, so two subteams and three members
                // give five children in that order.
                return children ?? (children = Teams.AsBindable<object>().Concat(Members.AsBindable<object>()));
            }
        }

        public IEnumerable<TeamViewModel> Teams
        {
            // ParentTeam == this is a reference comparison, because no operator is defined on this
            // type. A team therefore appears only under the exact instance that was assigned as
            // its parent.
            get { return teams ?? (teams = (from team in BugTrackerViewModel.Instance.AllTeams.AsBindable() where team.ParentTeam == this select team)); }
        }

        public IEnumerable<TeamMemberViewModel> Members
        {
            get { return members ?? (members = (from member in BugTrackerViewModel.Instance.AllTeamMembers.AsBindable() where member.Team == this select member)); }
        }

        public string TeamName
        {
            get
            {
                return name;
            }
            set
            {
                // The setters raise PropertyChanged only on an actual change, so assigning the
                // same value notifies nobody.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("TeamName");
                }
            }
        }

        public bool IsCompared
        {
            get
            {
                return isCompared;
            }
            set
            {
                if (isCompared != value)
                {
                    isCompared = value;
                    OnPropertyChanged("IsCompared");
                }
            }
        }
    }
}
