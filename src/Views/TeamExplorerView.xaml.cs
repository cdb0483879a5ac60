/*
 * Handles drops onto the team explorer. Team members can be moved to a team or removed from all
 * teams, and bugs can be assigned to a team member. Two handler pairs are registered for the drop
 * events: one keys on the destination's DataContext being a TeamViewModel or TeamMemberViewModel,
 * and the other on the destination being the RadTreeView itself. The DropQuery handlers decide
 * whether the payload may land. The DropInfo handlers fill the payload's ApprovedDrops, IconPath
 * and Message while a drop is possible, and on DropComplete they write Team or Owner onto the
 * dragged items.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using BugTrackerDragDrop.ViewModels;

namespace BugTrackerDragDrop.Views
{
    public partial class TeamExplorerView : UserControl
    {
        public TeamExplorerView()
        {
            InitializeComponent();
            this.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(OnTreeViewItemDropQuery));
            this.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(OnTreeViewItemDrop));
            this.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(OnTreeViewDropQuery));
            this.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(OnTreeViewDrop));
        }

        private static void OnTreeViewItemDropQuery(object sender, DragDropQueryEventArgs e)
        {
            var destTeam = e.Options.Destination.DataContext as TeamViewModel;
            var destMember = e.Options.Destination.DataContext as TeamMemberViewModel;
            var payload = e.Options.Payload as DragDropViewModel;

            if (e.Options.Status == DragStatus.DropDestinationQuery && payload != null)
            {
                if (destTeam != null)
                {
                    // A mixed selection is accepted if at least one item fits. Dragging a member
                    // and a bug onto a team gives true here, and ApprovedDrops later marks only
                    // the member.
                    e.QueryResult = payload.DraggedItems.Any(item => item is TeamMemberViewModel);
                    e.Handled = true;
                }
                else if(destMember != null)
                {
                    // A member destination accepts only bugs, which become assigned to that
                    // member.
                    e.QueryResult = payload.DraggedItems.Any(item => item is BugViewModel);
                    e.Handled = true;
                }
            }
        }

        private static void OnTreeViewDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // This matches only when the tree view itself, not one of its items, is the
            // destination.
            var destTreeView = e.Options.Destination as RadTreeView;
            var payload = e.Options.Payload as DragDropViewModel;

            if (e.Options.Status == DragStatus.DropDestinationQuery && payload != null && destTreeView != null)
            {
                e.QueryResult = payload.DraggedItems.Any(item => item is TeamMemberViewModel);
                e.Handled = true;
            }
        }

        private static void OnTreeViewItemDrop(object sender, DragDropEventArgs e)
        {
            var destTeam = e.Options.Destination.DataContext as TeamViewModel;
            var destMember = e.Options.Destination.DataContext as TeamMemberViewModel;
            var payload = e.Options.Payload as DragDropViewModel;

            if (e.Options.Status == DragStatus.DropPossible && payload != null)
            {
                if (destTeam != null)
                {
                    // ApprovedDrops holds one bool per dragged item in the same order, true where
                    // the item fits this team. For example, [member, bug] gives [true, false].
                    payload.ApprovedDrops = payload.DraggedItems
                                           .Cast<object>()
                                           .Select(item => item is TeamMemberViewModel)
                                           .ToList();

                    payload.IconPath = ApplicationIcons.AddToTeam;
                    // F fills in the team name, so a team named QA gives "Move to the QA".
                    payload.Message = "Move to the {0}".F(destTeam.TeamName);
                    e.Handled = true;
                }
                else if (destMember != null)
                {
                    payload.ApprovedDrops = payload.DraggedItems
                                            .Cast<object>()
                                            .Select(item => item is BugViewModel)
                                            .ToList();

                    payload.IconPath = ApplicationIcons.AssignTo;
                    payload.Message = "Assign To {0}".F(destMember.FullName);
                    e.Handled = true;
                }
            }

            // DropComplete applies the change. Only items of the accepted type are touched, and
            // the rest of a mixed payload is left as it was.
            if (e.Options.Status == DragStatus.DropComplete && payload != null)
            {
                if (destTeam != null)
                {
                    foreach (var teamMember in payload.DraggedItems.Where(item => item is TeamMemberViewModel).Cast<TeamMemberViewModel>())
                    {
                        // TeamViewModel.Members selects members by this Team value, so after this
                        // assignment the member is listed under destTeam.
                        teamMember.Team = destTeam;
                    }
                }

                if (destMember != null)
                {
                    foreach (var bug in payload.DraggedItems.Where(item => item is BugViewModel).Cast<BugViewModel>())
                    {
                        // Any previous owner of the bug is simply overwritten.
                        bug.Owner = destMember;
                    }
                }
            }
        }

        private static void OnTreeViewDrop(object sender, DragDropEventArgs e)
        {
            var destTreeView = e.Options.Destination as RadTreeView;
            var payload = e.Options.Payload as DragDropViewModel;

            if (e.Options.Status == DragStatus.DropPossible && payload != null && destTreeView != null)
            {
                // The approvals follow the same order as DraggedItems: team members are approved,
                // and everything else is not.
                payload.ApprovedDrops = payload.DraggedItems
                                             .Cast<object>()
                                             .Select(item => item is TeamMemberViewModel)
                                             .ToList();

                // The AddToTeam icon is reused here for removal.
                payload.IconPath = ApplicationIcons.AddToTeam;
                payload.Message = "Remove From All Teams";
                e.Handled = true;
            }

            if (e.Options.Status == DragStatus.DropComplete && payload != null && destTreeView != null)
            {
                foreach (var teamMember in payload.DraggedItems.Where(item => item is TeamMemberViewModel)
                                                              .Cast<TeamMemberViewModel>())
                {
                    // A null Team matches no team's Members filter, so the member drops out of
                    // every team listing.
                    teamMember.Team = null;
                }
            } 
        }
    }
}
