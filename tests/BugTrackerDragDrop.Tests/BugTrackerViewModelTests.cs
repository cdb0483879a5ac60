/*
 * Checks the shared tracker loaded from the embedded data file. The first test pins counts and
 * relations read from that file. The others change a member's Team or a bug's Owner and check that
 * the Children, Members and UnassignedBugs sequences follow the change and raise
 * CollectionChanged. Each of those tests then restores the old value in a finally block.
 */
using System.Collections.Specialized;
using System.Linq;
using BugTrackerDragDrop.ViewModels;
using Xunit;

namespace BugTrackerDragDrop.Tests
{
    // One class, so the tests that change the shared instance never run at once; each puts back
    // what it changed.
    public class BugTrackerViewModelTests
    {
        /// <summary>
        /// Every test reads this same lazily built instance, so a restore that failed would change
        /// what later tests see.
        /// </summary>
        private static readonly BugTrackerViewModel Tracker = BugTrackerViewModel.Instance;

        /// <summary>
        /// Single throws when no team, or more than one, has the name, so these helpers also assert
        /// that names are unique.
        /// </summary>
        private static TeamViewModel Team(string name)
        {
            return Tracker.AllTeams.Single(team => team.TeamName == name);
        }

        private static TeamMemberViewModel Member(string name)
        {
            return Tracker.AllTeamMembers.Single(member => member.FullName == name);
        }

        [Fact]
        public void DataFileLoads()
        {
            Assert.Equal(3, Tracker.AllTeams.Count);
            Assert.Same(Team("Development Team"), Team("QA Team").ParentTeam);
            Assert.Null(Team("Support Team").ParentTeam);
            Assert.Same(Team("QA Team"), Member("Peter Brown").Team);
            Assert.Null(Member("Tom Wilson").Team);

            var bug = Tracker.AllBugs.Single(b => b.Title == "Login button misaligned");
            Assert.Same(Member("Anna Lee"), bug.Owner);
            Assert.Same(BugStatusViewModel.Closed, bug.Status);
            // Counting by reference against the shared Open instance works because the loader
            // assigns shared status instances.
            Assert.Equal(5, Tracker.AllBugs.Count(b => b.Status == BugStatusViewModel.Open));
            // This is three only while every test has restored its owner;
            // SettingOwnerTakesBugOutOfUnassigned sets its bug's owner back to null.
            Assert.Equal(3, Tracker.UnassignedBugs.Count());
        }

        [Fact]
        public void SettingTeamMovesMemberBetweenTeams()
        {
            var development = Team("Development Team");
            var support = Team("Support Team");
            var member = Member("John Smith");
            var changes = 0;
            ((INotifyCollectionChanged)support.Children).CollectionChanged += (sender, e) => changes++;

            // This moves John Smith from Development Team to Support Team, leaving Development
            // with QA Team and Anna Lee.
            member.Team = support;
            try
            {
                Assert.DoesNotContain(member, development.Members);
                Assert.DoesNotContain(member, development.Children);
                Assert.Contains(member, support.Members);
                Assert.Equal(new object[] { Team("QA Team"), Member("Anna Lee") }, development.Children);
                Assert.Equal(new object[] { member, Member("Maria Garcia") }, support.Children);
                // Only checks that at least one change event fired, not how many.
                Assert.True(changes > 0);
            }
            finally
            {
                // Restores the original team even if an assertion fails, so the shared instance
                // matches what DataFileLoads expects.
                member.Team = development;
            }
        }

        [Fact]
        public void NullTeamPutsMemberOnTopLevel()
        {
            var member = Member("Maria Garcia");
            member.Team = null;
            try
            {
                // Members with no team follow the parentless teams, and Maria Garcia comes ahead
                // of Tom Wilson: the order comes from AllTeamMembers, not from when Team changed.
                Assert.Equal(new object[] { Team("Development Team"), Team("Support Team"), member, Member("Tom Wilson") }, Tracker.Children);
                // Maria Garcia was Support Team's only member, so it is left with no children.
                Assert.Empty(Team("Support Team").Children);
            }
            finally
            {
                member.Team = Team("Support Team");
            }
        }

        [Fact]
        public void SettingOwnerTakesBugOutOfUnassigned()
        {
            // First on the live query picks whichever unassigned bug comes first in AllBugs.
            var bug = Tracker.UnassignedBugs.First();
            var changes = 0;
            ((INotifyCollectionChanged)Tracker.UnassignedBugs).CollectionChanged += (sender, e) => changes++;

            bug.Owner = Member("Tom Wilson");
            try
            {
                Assert.DoesNotContain(bug, Tracker.UnassignedBugs);
                Assert.True(changes > 0);
            }
            finally
            {
                // Setting Owner back to null returns the bug to UnassignedBugs for the other
                // tests.
                bug.Owner = null;
            }
        }
    }
}
