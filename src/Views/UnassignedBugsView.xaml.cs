/*
 * Code-behind that only loads this user control's XAML-defined content.
 */
using System.Windows.Controls;

namespace BugTrackerDragDrop.Views
{
    public partial class UnassignedBugsView : UserControl
    {
        public UnassignedBugsView()
        {
            InitializeComponent();
        }
    }
}
