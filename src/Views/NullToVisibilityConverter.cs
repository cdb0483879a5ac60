/*
 * Shows a bound element only when the value is non-null. False, zero or an empty string still give
 * Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BugTrackerDragDrop.Views
{
    public class NullToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back throws, so this converter suits one-way bindings only.
            throw new NotImplementedException();
        }
    }
}
