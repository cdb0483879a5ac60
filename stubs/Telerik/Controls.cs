// Stand-in for the Telerik.Windows control library, which no registry here serves: only the members
// that BugTrackerDragDrop calls, built on WPF's own TreeView and DataGrid.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }

    internal static class Ancestors
    {
        /// <summary>
        /// The element itself or the nearest element above it that matches, or null.
        /// </summary>
        public static DependencyObject Find(DependencyObject element, Predicate<DependencyObject> match)
        {
            while (element != null && !match(element))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            return element;
        }
    }
}

namespace Telerik.Windows.Controls
{
    public class RadTreeView : TreeView
    {
    }

    /// <summary>
    /// Raises GridViewCell.MouseDoubleClickEvent on the cell that is double-clicked.
    /// </summary>
    public class RadGridView : DataGrid
    {
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            var cell = Ancestors.Find(e.OriginalSource as DependencyObject, element => element is DataGridCell) as DataGridCell;
            if (cell != null && e.ClickCount == 2)
            {
                cell.RaiseEvent(new RadRoutedEventArgs(GridView.GridViewCell.MouseDoubleClickEvent, cell));
            }
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public static class GridViewCell
    {
        public static readonly RoutedEvent MouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
            "MouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GridViewCell));
    }
}
