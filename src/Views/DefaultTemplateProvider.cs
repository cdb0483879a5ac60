/*
 * Lazily creates one DataTemplatesProvider control on first read and returns that same instance to
 * every later caller.
 */
namespace BugTrackerDragDrop.Views
{
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using System.Windows;

    public abstract class DefaultTemplateProvider : DataTemplateSelector
    {
        /// <summary>
        /// Static, so all derived selectors share this one instance.
        /// </summary>
        private static UserControl dataTemplateProvider;
        public static UserControl DataTemplateProvider
        {
            get
            {
                return dataTemplateProvider ?? (dataTemplateProvider = new DataTemplatesProvider());
            }
        }
    }
}
