/*
 * Base for view models that raises PropertyChanged for a named property. Null or empty names are
 * ignored, and the handler is copied to a local before the null check.
 */
using System.ComponentModel;

namespace BugTrackerDragDrop.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))return;

            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
