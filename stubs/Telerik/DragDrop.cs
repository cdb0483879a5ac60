// Stand-in for the drag and drop of the Telerik.Windows control library, which no registry here
// serves: only the members that BugTrackerDragDrop calls, built on WPF's mouse events and a Popup.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls.DragDrop
{
    /// <summary>
    /// This stub's DragStatus has only the six values used here, whereas Telerik's own enum also
    /// has others, such as DragInProgress, DragComplete and DragCancel.
    /// </summary>
    public enum DragStatus
    {
        DragQuery,
        DropSourceQuery,
        DropDestinationQuery,
        DropPossible,
        DropImpossible,
        DropComplete
    }

    public class DragDropOptions
    {
        public FrameworkElement Source { get; set; }
        public FrameworkElement Destination { get; set; }
        public object Payload { get; set; }
        public DragStatus Status { get; set; }
        public object DragCue { get; set; }
        public object ArrowCue { get; set; }
    }

    public class DragDropEventArgs : RadRoutedEventArgs
    {
        public DragDropEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source)
        {
            Options = options;
        }

        public DragDropOptions Options { get; private set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public DragDropQueryEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source, options)
        {
        }

        /// <summary>
        /// Null until a handler answers.
        /// </summary>
        public bool? QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDragChanged));

        public static readonly DependencyProperty AllowDropProperty = DependencyProperty.RegisterAttached(
            "AllowDrop", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false));

        public static readonly RoutedEvent DragQueryEvent = EventManager.RegisterRoutedEvent(
            "DragQuery", RoutingStrategy.Bubble, typeof(EventHandler<DragDropQueryEventArgs>), typeof(RadDragAndDropManager));

        public static readonly RoutedEvent DropQueryEvent = EventManager.RegisterRoutedEvent(
            "DropQuery", RoutingStrategy.Bubble, typeof(EventHandler<DragDropQueryEventArgs>), typeof(RadDragAndDropManager));

        public static readonly RoutedEvent DropInfoEvent = EventManager.RegisterRoutedEvent(
            "DropInfo", RoutingStrategy.Bubble, typeof(EventHandler<DragDropEventArgs>), typeof(RadDragAndDropManager));

        private static FrameworkElement pressed;
        private static Point pressPoint;
        private static DragDropOptions options;
        private static Popup cuePopup;

        public static bool GetAllowDrag(DependencyObject element)
        {
            return (bool)element.GetValue(AllowDragProperty);
        }

        public static void SetAllowDrag(DependencyObject element, bool value)
        {
            element.SetValue(AllowDragProperty, value);
        }

        public static bool GetAllowDrop(DependencyObject element)
        {
            return (bool)element.GetValue(AllowDropProperty);
        }

        public static void SetAllowDrop(DependencyObject element, bool value)
        {
            element.SetValue(AllowDropProperty, value);
        }

        /// <summary>
        /// A new, empty element: this stand-in draws no arrow.
        /// </summary>
        public static object GenerateArrowCue()
        {
            return new ContentControl();
        }

        private static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element != null && (bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += OnPress;
                element.PreviewMouseMove += OnMove;
                element.PreviewMouseLeftButtonUp += OnRelease;
            }
        }

        private static void OnPress(object sender, MouseButtonEventArgs e)
        {
            // Every draggable element on the route finds the same innermost one.
            pressed = Ancestors.Find(e.OriginalSource as DependencyObject, GetAllowDrag) as FrameworkElement;
            pressPoint = e.GetPosition(null);
        }

        private static void OnMove(object sender, MouseEventArgs e)
        {
            if (sender != pressed || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (options == null && !StartDrag(e.GetPosition(null)))
            {
                return;
            }

            var root = Window.GetWindow(options.Source);
            var point = e.GetPosition(root);
            cuePopup.HorizontalOffset = point.X + 12;
            cuePopup.VerticalOffset = point.Y + 12;

            var target = Ancestors.Find(root.InputHitTest(point) as DependencyObject, GetAllowDrop) as FrameworkElement;
            if (target == options.Destination)
            {
                return;
            }

            if (options.Destination != null)
            {
                RaiseInfo(DragStatus.DropImpossible);
            }

            options.Destination = target;
            if (target != null)
            {
                var destinationResult = Query(target, DropQueryEvent, DragStatus.DropDestinationQuery);
                var sourceResult = Query(options.Source, DragQueryEvent, DragStatus.DropSourceQuery);
                RaiseInfo(destinationResult == true && sourceResult == true ? DragStatus.DropPossible : DragStatus.DropImpossible);
            }
        }

        private static bool StartDrag(Point point)
        {
            if (Math.Abs(point.X - pressPoint.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(point.Y - pressPoint.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return false;
            }

            options = new DragDropOptions { Source = pressed };
            if (Query(pressed, DragQueryEvent, DragStatus.DragQuery) != true)
            {
                options = null;
                pressed = null;
                return false;
            }

            pressed.CaptureMouse();
            cuePopup = new Popup
            {
                Child = options.DragCue as UIElement,
                PlacementTarget = Window.GetWindow(pressed),
                Placement = PlacementMode.Relative,
                AllowsTransparency = true,
                IsHitTestVisible = false,
                IsOpen = true
            };
            return true;
        }

        private static void OnRelease(object sender, MouseButtonEventArgs e)
        {
            if (sender != pressed)
            {
                return;
            }

            if (options != null)
            {
                if (options.Destination != null && options.Status == DragStatus.DropPossible)
                {
                    RaiseInfo(DragStatus.DropComplete);
                }

                cuePopup.IsOpen = false;
                cuePopup.Child = null;
                options = null;
                pressed.ReleaseMouseCapture();
            }

            pressed = null;
        }

        private static bool? Query(FrameworkElement element, RoutedEvent routedEvent, DragStatus status)
        {
            options.Status = status;
            var args = new DragDropQueryEventArgs(routedEvent, element, options);
            element.RaiseEvent(args);
            return args.QueryResult;
        }

        private static void RaiseInfo(DragStatus status)
        {
            options.Status = status;
            options.Destination.RaiseEvent(new DragDropEventArgs(DropInfoEvent, options.Destination, options));
        }
    }
}
