/*
 * Builds the single, lazily created tracker model from an XML resource embedded in the assembly,
 * and exposes its teams, members and bugs as observable collections. Children and UnassignedBugs
 * are Bindable.Linq queries over those collections. Each query is built once on first read and
 * then cached, and it follows later changes to a member's Team or a bug's Owner. SelectedBug
 * raises PropertyChanged only when the value actually changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Bindable.Linq;

namespace BugTrackerDragDrop.ViewModels
{
    public class BugTrackerViewModel : ViewModelBase
    {
        /// <summary>
        /// Set on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static BugTrackerViewModel instance;
        private readonly ObservableCollection<TeamViewModel> allTeams = new ObservableCollection<TeamViewModel>();
        private readonly ObservableCollection<TeamMemberViewModel> allTeamMembers = new ObservableCollection<TeamMemberViewModel>();
        private readonly ObservableCollection<BugViewModel> allBugs = new ObservableCollection<BugViewModel>();
        private IEnumerable<object> children;
        private IEnumerable<BugViewModel> unassignedBugs;
        private BugViewModel selectedBug;

        /// <summary>
        /// Reads the teams, their members and the bugs from the data file.
        /// </summary>
        private BugTrackerViewModel()
        {
            // The name must match the embedded resource exactly, or there is no stream and loading
            // fails.
            var stream = typeof(BugTrackerViewModel).Assembly.GetManifestResourceStream("BugTrackerDragDrop.Data.BugTracker.xml");
            var root = XDocument.Load(stream).Root;
            // Keyed by the XML element itself, so a team's parent is found by looking up its
            // parent element, whatever that element's Name attribute says.
            var teams = new Dictionary<XElement, TeamViewModel>();
            // Keyed by full name. A later member with the same name replaces the earlier one here,
            // so bugs owned by that name go to the later member, while both stay in
            // AllTeamMembers.
            var members = new Dictionary<string, TeamMemberViewModel>();
            var statuses = new[] { BugStatusViewModel.Open, BugStatusViewModel.Closed };

            // Document order: a team comes before its sub-teams and members.
            foreach (var element in root.Descendants("Team"))
            {
                TeamViewModel parentTeam;
                // For a top-level team the parent element is not a Team element, so the lookup
                // fails and parentTeam stays null.
                teams.TryGetValue(element.Parent, out parentTeam);
                var team = new TeamViewModel { TeamName = (string)element.Attribute("Name"), ParentTeam = parentTeam };
                teams[element] = team;
                allTeams.Add(team);
            }

            foreach (var element in root.Descendants("Member"))
            {
                TeamViewModel team;
                // A member whose direct parent is not a Team element gets a null Team and so
                // appears at the tree's top level.
                teams.TryGetValue(element.Parent, out team);
                var member = new TeamMemberViewModel { FullName = (string)element.Attribute("Name"), Team = team };
                members[member.FullName] = member;
                allTeamMembers.Add(member);
            }

            // Elements rather than Descendants: only Bug elements directly under the root are
            // read.
            foreach (var element in root.Elements("Bug"))
            {
                var ownerName = (string)element.Attribute("Owner");
                allBugs.Add(new BugViewModel
                {
                    Title = (string)element.Attribute("Title"),
                    Status = statuses.Single(status => status.Name == (string)element.Attribute("Status")),
                    Owner = ownerName == null ? null : members[ownerName]
                });
            }
        }

        public static BugTrackerViewModel Instance
        {
            get { return instance ?? (instance = new BugTrackerViewModel()); }
        }

        public ObservableCollection<TeamViewModel> AllTeams
        {
            get { return allTeams; }
        }

        public ObservableCollection<TeamMemberViewModel> AllTeamMembers
        {
            get { return allTeamMembers; }
        }

        public ObservableCollection<BugViewModel> AllBugs
        {
            get { return allBugs; }
        }

        /// <summary>
        /// The tree's top level: teams with no parent team, then members with no team.
        /// </summary>
        public IEnumerable<object> Children
        {
            get
            {
                // The result concatenates two live filters, so changing a team's ParentTeam or a
                // member's Team re-evaluates it. For example, setting one member's Team to null
                // adds that member after all the parentless teams, in AllTeamMembers order.
                return children ?? (children = (from team in AllTeams.AsBindable() where team.ParentTeam == null select team).AsBindable<object>()
                    .Concat((from member in AllTeamMembers.AsBindable() where member.Team == null select member).AsBindable<object>()));
            }
        }

        public IEnumerable<BugViewModel> UnassignedBugs
        {
            // Cached like Children; a bug leaves this sequence as soon as its Owner is set and
            // returns when Owner is set back to null.
            get { return unassignedBugs ?? (unassignedBugs = (from bug in AllBugs.AsBindable() where bug.Owner == null select bug)); }
        }

        public BugViewModel SelectedBug
        {
            get
            {
                return selectedBug;
            }
            set
            {
                // Compares by reference, so assigning the bug that is already selected raises
                // nothing.
                if (selectedBug != value)
                {
                    selectedBug = value;
                    OnPropertyChanged("SelectedBug");
                }
            }
        }
    }
}
