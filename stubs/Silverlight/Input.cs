// Stand-in for Silverlight's System.Windows.Input: mouse event arguments, cursors and focus.
namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        readonly Point point;

        internal MouseEventArgs(Point point) { this.point = point; }

        public bool Handled { get; set; }

        /// <summary>The pointer's position in relativeTo's space; the plug-in's point is in the
        /// RootVisual's.</summary>
        public Point GetPosition(UIElement relativeTo) =>
            relativeTo == null ? point : Application.Current.RootVisual.TransformToVisual(relativeTo).Transform(point);
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point point) : base(point) { }
    }

    public class MouseWheelEventArgs : MouseEventArgs
    {
        internal MouseWheelEventArgs(Point point, int delta) : base(point) { Delta = delta; }
        public int Delta { get; }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);

    public sealed class Cursor
    {
        readonly string name;
        internal Cursor(string name) { this.name = name; }
        public override string ToString() => name;
    }

    /// <summary>
    /// Only Arrow and Hand exist in this stub; Silverlight's Cursors also offers others, such as
    /// IBeam and Wait.
    /// </summary>
    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor("Arrow");
        public static Cursor Hand { get; } = new Cursor("Hand");
    }

    public static class FocusManager
    {
        internal static object focused;
        public static object GetFocusedElement() => focused;
    }
}
