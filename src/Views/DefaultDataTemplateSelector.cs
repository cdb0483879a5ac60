/*
 * Picks a data template for team members, teams and bugs by looking up keyed resources on the
 * shared DataTemplatesProvider, checking the types in that order.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using BugTrackerDragDrop.ViewModels;

namespace BugTrackerDragDrop.Views
{
    public class DefaultDataTemplateSelector : DataTemplateSelector
    {

        public static DataTemplatesProvider Provider
        {
            get { return DataTemplatesProvider.Instance; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is TeamMemberViewModel)
            {
                // The as cast yields null if the resource under this key is not a DataTemplate.
                return Provider.Resources["TeamMemberTemplate"] as DataTemplate;
            }

            if (item is TeamViewModel)
            {
                return Provider.Resources["TeamTemplate"] as DataTemplate;
            }

            if (item is BugViewModel)
            {
                return Provider.Resources["BugTemplate"] as DataTemplate;
            }

            // Any other item, including null, gets no template from this selector.
            return null;
        }
    }
}
