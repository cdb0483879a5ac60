/*
 * Turns a value into Visible or Collapsed through System.Convert.ToBoolean, and flips the result
 * when the binding parameter is the string "Invert".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BugTrackerDragDrop.Views
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = System.Convert.ToBoolean(value);

            // Equals is case-sensitive, so "invert" or a non-string parameter leaves the value
            // unflipped. For example, true with "Invert" gives Collapsed.
            if (parameter != null && "Invert".Equals(parameter))
            {
                visible = !visible;
            }

            return visible
                           ? Visibility.Visible
                           : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way only, because converting back throws.
            throw new NotImplementedException();
        }
    }
}
