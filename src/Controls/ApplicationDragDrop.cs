using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.DragDrop;
using BugTrackerDragDrop.ViewModels;

namespace BugTrackerDragDrop.Controls
{
    public static class ApplicationDragDrop
    {
        /// <summary>
        /// Gives every drag its payload before the page's handlers see it.
        /// </summary>
        public static void Initialize()
        {
            EventManager.RegisterClassHandler(typeof(FrameworkElement), RadDragAndDropManager.DragQueryEvent, new System.EventHandler<DragDropQueryEventArgs>(OnDragQuery), true);
        }

        /// <summary>
        /// The selected items of the list or grid that the drag starts in, when the dragged item is
        /// among them; else the dragged item alone.
        /// </summary>
        private static void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            if (e.Options.Status != DragStatus.DragQuery || e.Options.Payload != null)
            {
                return;
            }

            var item = e.Options.Source.DataContext;
            var itemsControl = ItemsControl.ItemsControlFromItemContainer(e.Options.Source);
            var selectedItems = itemsControl is ListBox ? ((ListBox)itemsControl).SelectedItems
                : itemsControl is MultiSelector ? ((MultiSelector)itemsControl).SelectedItems : null;

            var draggedItems = selectedItems != null && selectedItems.Contains(item)
                ? selectedItems.Cast<object>().ToList()
                : new List<object> { item };
            e.Options.Payload = new DragDropViewModel { DraggedItems = draggedItems };
        }
    }
}
