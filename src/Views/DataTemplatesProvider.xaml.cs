/*
 * A user control whose resources hold data templates. Instance returns the one kept by
 * DefaultTemplateProvider, and DragCueTemplate looks up a template by key.
 */
using System.Windows;
using System.Windows.Controls;

namespace BugTrackerDragDrop.Views
{
    public partial class DataTemplatesProvider : UserControl
    {
        public DataTemplatesProvider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The one instance that DefaultTemplateProvider creates.
        /// </summary>
        public static DataTemplatesProvider Instance
        {
            // The direct cast throws if that provider holds anything other than a
            // DataTemplatesProvider.
            get { return (DataTemplatesProvider)DefaultTemplateProvider.DataTemplateProvider; }
        }

        public DataTemplate DragCueTemplate
        {
            // Gives null when the key is absent or when the resource is not a DataTemplate.
            get { return Resources["DragCueTemplate"] as DataTemplate; }
        }
    }
}
