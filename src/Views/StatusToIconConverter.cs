/*
 * Maps a bug status to one of three images: black when the value is not a BugStatusViewModel,
 * green when it equals BugStatusViewModel.Closed, and red otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BugTrackerDragDrop.ViewModels;

namespace BugTrackerDragDrop.Views
{
    public class StatusToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = value as BugStatusViewModel;

            if (status == null)
            {
                // A null value and a value of any other type both end up here.
                return new BitmapImage(new Uri("/Images/StatusBlack.png", UriKind.Relative));
            }

            // Every call builds a new BitmapImage from a relative URI instead of reusing one.
            return status == BugStatusViewModel.Closed
                ? new BitmapImage(new Uri("/Images/StatusGreen.png", UriKind.Relative))
                : new BitmapImage(new Uri("/Images/StatusRed.png", UriKind.Relative));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
