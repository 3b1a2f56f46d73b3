// Stand-in for Silverlight's System.Windows: the element tree, Application, Deployment and the small
// value types that MineTracker uses. Layout, styles and bindings are not modelled.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public override string ToString() => FormattableString.Invariant($"{X},{Y}");
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan) { TimeSpan = timeSpan; }
        public TimeSpan TimeSpan { get; }
        public override string ToString() => TimeSpan.ToString();
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path, params object[] pathParameters) { Path = path; }
        public string Path { get; }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyObject { }

    /// <summary>A collection that makes its owner the parent of each element added.</summary>
    public class PresentationFrameworkCollection<T> : Collection<T>
    {
        readonly UIElement owner;
        internal PresentationFrameworkCollection(UIElement owner) { this.owner = owner; }

        /// <summary>
        /// An element that already has a parent is silently moved here, where Silverlight throws
        /// when an element is added to a second parent.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            UIElement.Adopt(owner, item);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Clear and replacing an item by index do not pass through these overrides and leave
        /// parent links set, where Silverlight unparents the removed elements.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            UIElement.Adopt(null, this[index]);
            base.RemoveItem(index);
        }
    }

    public class UIElement : DependencyObject
    {
        internal UIElement parent;
        internal double left, top;

        public Transform RenderTransform { get; set; }

        public event MouseButtonEventHandler MouseLeftButtonDown, MouseLeftButtonUp;
        public event MouseEventHandler MouseMove, MouseEnter, MouseLeave;
        public event MouseWheelEventHandler MouseWheel;

        /// <summary>Succeeds only while the left button is down, as in Silverlight.</summary>
        public bool CaptureMouse()
        {
            if (Plugin.buttonDown) Plugin.captured = this;
            return Plugin.captured == this;
        }

        public void ReleaseMouseCapture()
        {
            if (Plugin.captured == this) Plugin.captured = null;
        }

        /// <summary>Maps points in this element's space into visual's, through each element's
        /// RenderTransform and Canvas offset; both must stand in one tree.</summary>
        public GeneralTransform TransformToVisual(UIElement visual)
        {
            GeneralTransform mine = ToTop(out UIElement myTop), theirs = visual.ToTop(out UIElement theirTop);
            if (myTop != theirTop) throw new ArgumentException("The elements are not in the same visual tree.");
            return mine.Then(theirs.Inverse);
        }

        GeneralTransform ToTop(out UIElement top)
        {
            GeneralTransform result = new GeneralTransform(1, 1, 0, 0);
            for (top = this; ; top = top.parent)
            {
                if (top.RenderTransform != null) result = result.Then(top.RenderTransform.Value);
                result = result.Then(new GeneralTransform(1, 1, top.left, top.top));
                if (top.parent == null) return result;
            }
        }

        internal void Raise(MouseAction action, MouseEventArgs e)
        {
            switch (action)
            {
                case MouseAction.Down: MouseLeftButtonDown?.Invoke(this, (MouseButtonEventArgs)e); break;
                case MouseAction.Up: MouseLeftButtonUp?.Invoke(this, (MouseButtonEventArgs)e); break;
                case MouseAction.Move: MouseMove?.Invoke(this, e); break;
                case MouseAction.Wheel: MouseWheel?.Invoke(this, (MouseWheelEventArgs)e); break;
                case MouseAction.Enter: MouseEnter?.Invoke(this, e); break;
                case MouseAction.Leave: MouseLeave?.Invoke(this, e); break;
            }
        }

        internal static void Adopt(UIElement parent, object child)
        {
            if (child is UIElement element) element.parent = parent;
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>Names that the XAML loader registered, in document order, with how many named
        /// elements enclose each.</summary>
        internal readonly List<(string Name, object Element, int Depth)> nameScope = new List<(string, object, int)>();

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public string Name { get; set; }
        public object Tag { get; set; }
        public Cursor Cursor { get; set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        /// <summary>
        /// This searches the names registered on this element and on every ancestor, taking the
        /// first match in document order, rather than one XAML namescope as Silverlight does.
        /// </summary>
        public object FindName(string name)
        {
            for (UIElement scope = this; scope != null; scope = scope.parent)
                if (scope is FrameworkElement element)
                    foreach (var entry in element.nameScope)
                        if (entry.Name == name) return entry.Element;
            return null;
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
        Uri source;

        /// <summary>
        /// The indexer inherited from Dictionary does not search these merged dictionaries, unlike
        /// Silverlight's resource lookup.
        /// </summary>
        public Collection<ResourceDictionary> MergedDictionaries { get; } = new Collection<ResourceDictionary>();

        /// <summary>Setting it loads that XAML from the application's resources.</summary>
        public Uri Source
        {
            get { return source; }
            set { source = value; Application.LoadComponent(this, value); }
        }
    }

    public class StartupEventArgs : EventArgs { }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application() { Current = this; }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());

        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        internal bool OnUnhandledException(Exception ex)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}
