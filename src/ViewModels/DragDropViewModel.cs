/*
 * Four properties, each raising PropertyChanged under its own name only when the value actually
 * changes. ApplicationDragDrop creates one of these with DraggedItems set when a drag starts, and
 * the other three properties start as null. Handlers can then fill in approvals, an icon and a
 * message as the drag moves over targets.
 */
using System.Collections.Generic;

namespace BugTrackerDragDrop.ViewModels
{
    /// <summary>
    /// The payload of a drag; the drag cue shows it while it changes.
    /// </summary>
    public class DragDropViewModel : ViewModelBase
    {
        private IEnumerable<object> draggedItems;
        private IEnumerable<bool> approvedDrops;
        private string iconPath;
        private string message;

        public IEnumerable<object> DraggedItems
        {
            get
            {
                return draggedItems;
            }
            set
            {
                // Compares by reference: a different list with the same items still counts as a
                // change, while adding to or removing from the current list raises nothing.
                if (draggedItems != value)
                {
                    draggedItems = value;
                    OnPropertyChanged("DraggedItems");
                }
            }
        }

        /// <summary>
        /// One flag per dragged item, in order, or null.
        /// </summary>
        public IEnumerable<bool> ApprovedDrops
        {
            get
            {
                return approvedDrops;
            }
            set
            {
                // Also compared by reference, so a caller must assign a new sequence for bound
                // views to refresh; its length is not checked against DraggedItems.
                if (approvedDrops != value)
                {
                    approvedDrops = value;
                    OnPropertyChanged("ApprovedDrops");
                }
            }
        }

        public string IconPath
        {
            get
            {
                return iconPath;
            }
            set
            {
                if (iconPath != value)
                {
                    iconPath = value;
                    OnPropertyChanged("IconPath");
                }
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                if (message != value)
                {
                    message = value;
                    OnPropertyChanged("Message");
                }
            }
        }
    }
}
