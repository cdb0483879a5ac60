/*
 * Turns each left mouse press inside any Window into a bubbling ClickHelper.ClickEvent raised on
 * the pressed element. The event carries the press's ClickCount, so listeners can tell a single
 * click from a double click. The static constructor registers the class handler, so nothing
 * happens until ClickHelper is first touched, for instance when ClickEvent is read.
 */
using System.Windows;
using System.Windows.Input;

namespace BugTrackerDragDrop.Controls
{
    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public class ClickEventArgs : RoutedEventArgs
    {
        private readonly int clickCount;

        public ClickEventArgs(RoutedEvent routedEvent, object source, int clickCount)
            : base(routedEvent, source)
        {
            this.clickCount = clickCount;
        }

        public int ClickCount
        {
            get { return clickCount; }
        }
    }

    public static class ClickHelper
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
            "Click", RoutingStrategy.Bubble, typeof(ClickEventHandler), typeof(ClickHelper));

        /// <summary>
        /// Every left press in a window raises ClickEvent on the element pressed, with WPF's own
        /// click count.
        /// </summary>
        static ClickHelper()
        {
            // Passing true makes the handler run even when another handler has already marked the
            // press handled.
            EventManager.RegisterClassHandler(typeof(Window), UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnPress), true);
        }

        private static void OnPress(object sender, MouseButtonEventArgs e)
        {
            // A press whose original source is not a FrameworkElement raises no Click.
            var element = e.OriginalSource as FrameworkElement;
            if (element != null)
            {
                // This is raised during the preview pass, so Click handlers run before the pressed
                // element's bubbling MouseLeftButtonDown handlers; a ClickCount of 2 marks the
                // second press of a double click.
                element.RaiseEvent(new ClickEventArgs(ClickEvent, element, e.ClickCount));
            }
        }
    }
}
