/*
 * Sets up the page and its page-wide drag-and-drop and double-click selection handling. The
 * constructor registers routed handlers on the page itself, and the drag-query and drop-info
 * handlers are flagged to run even after an inner element has handled the event. The drag-query
 * handler approves drags whose payload is a DragDropViewModel and builds their arrow and drag
 * cues. The drop-info handler clears the payload's feedback when no drop is possible. Two separate
 * double-click routes both mark a bug as selected and make it
 * BugTrackerViewModel.Instance.SelectedBug.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls.DragDrop;
using BugTrackerDragDrop.Controls;
using BugTrackerDragDrop.ViewModels;
using BugTrackerDragDrop.Views;

namespace BugTrackerDragDrop
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            
            ApplicationDragDrop.Initialize();

            AddHandler(RadDragAndDropManager.DragQueryEvent, new System.EventHandler<DragDropQueryEventArgs>(AllowAllDragsEventHandler), true);
            // The trailing true lets this handler still run after inner drop handlers have set
            // Handled.
            AddHandler(RadDragAndDropManager.DropInfoEvent, new System.EventHandler<DragDropEventArgs>(ResetPayLoadDropInfo), true);
            AddHandler(ClickHelper.ClickEvent, new ClickEventHandler(OnClick));
            AddHandler(Telerik.Windows.Controls.GridView.GridViewCell.MouseDoubleClickEvent, new RoutedEventHandler(OnGridViewCellDoubleClick));
        }

        private void OnGridViewCellDoubleClick(object sender, RoutedEventArgs e)
        {
            var sourceObject = (e.OriginalSource as FrameworkElement).DataContext as BugViewModel;

            if (sourceObject != null)
            {
                sourceObject.IsSelected = true;
                BugTrackerViewModel.Instance.SelectedBug = sourceObject;
            }
        }

        private void OnClick(object sender, ClickEventArgs e)
        {
            var sourceObject = (e.OriginalSource as FrameworkElement).DataContext as BugViewModel;

            // A ClickCount of 2 limits this to double clicks, so single clicks do nothing here.
            if (sourceObject != null && e.ClickCount == 2)
            {
                sourceObject.IsSelected = true;
                BugTrackerViewModel.Instance.SelectedBug = sourceObject;
            }
        }

        private void AllowAllDragsEventHandler(object sender, DragDropQueryEventArgs e)
        {
            var payload = e.Options.Payload as DragDropViewModel;

            // A QueryResult that an inner handler has already set to false is respected, while
            // null or true lets a DragDropViewModel payload through.
            if (e.Options.Status == DragStatus.DragQuery && e.QueryResult != false)
            {
                if (payload != null)
                {
                    e.QueryResult = true;
                    e.Handled = true;
                    e.Options.ArrowCue = RadDragAndDropManager.GenerateArrowCue();
                    var template = DataTemplatesProvider.Instance.DragCueTemplate;
                    // The cue shows the payload itself through the shared DragCueTemplate, so it
                    // can reflect the payload's IconPath and Message.
                    e.Options.DragCue = new ContentControl { ContentTemplate = template, Content = payload };
                }
            }

            if(e.Options.Payload != null && e.Options.Status == DragStatus.DropSourceQuery)
            {
                // Only an undecided null result becomes approval, so an explicit true or false
                // from elsewhere stands.
                if(e.QueryResult == null)
                {                   
                    e.QueryResult = true;
                }
            }
        }

        private void ResetPayLoadDropInfo(object sender, DragDropEventArgs e)
        {
            var payload = e.Options.Payload as DragDropViewModel;
            if (e.Options.Status == DragStatus.DropImpossible && payload != null)
            {
                // This clears the icon, message and per-item approvals that an earlier
                // DropPossible target set, so they do not stay on the payload.
                payload.IconPath = null;
                payload.Message = null;
                payload.ApprovedDrops = null;
            }
        }
    }
}
