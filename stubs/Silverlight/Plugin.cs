// Stand-in for the browser plug-in's side of Silverlight, not a Silverlight API: it starts and stops
// an application, routes mouse input to its elements, reports exceptions that escape a handler as
// Application.UnhandledException and runs the dispatcher's queue after each call. stubs/Host and
// the tests drive the program through it.
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows
{
    public enum MouseAction { Down, Up, Move, Wheel, Enter, Leave }

    public static class Plugin
    {
        internal static UIElement captured;
        internal static bool buttonDown;

        /// <summary>Raises the application's Startup, which sets its RootVisual.</summary>
        public static void Start(Application application)
        {
            captured = null;
            buttonDown = false;
            FocusManager.focused = null;
            Run(application.OnStartup);
        }

        public static void Stop(Application application) => Run(application.OnExit);

        /// <summary>The elements that the XAML named under root, in document order, with how many
        /// named elements enclose each.</summary>
        public static IEnumerable<(string Name, object Element, int Depth)> NamedElements(FrameworkElement root) => root.nameScope;

        /// <summary>Left button down, then up, on the element's top-left corner.</summary>
        public static void Click(UIElement element)
        {
            Mouse(MouseAction.Down, element);
            Mouse(MouseAction.Up, element);
        }

        /// <summary>Routes one mouse action at point, in RootVisual coordinates, or at the element's
        /// top-left corner. Enter and leave reach the element alone; the others bubble up its parents
        /// until handled, and moves and ups go to the element that has captured the mouse.</summary>
        public static void Mouse(MouseAction action, UIElement element, Point? point = null, int delta = 0)
        {
            Point at = point ?? element.TransformToVisual(Application.Current.RootVisual).Transform(new Point());
            Run(() =>
            {
                MouseEventArgs e = action switch
                {
                    MouseAction.Down or MouseAction.Up => new MouseButtonEventArgs(at),
                    MouseAction.Wheel => new MouseWheelEventArgs(at, delta),
                    _ => new MouseEventArgs(at)
                };
                buttonDown |= action == MouseAction.Down;
                try
                {
                    if (action is MouseAction.Enter or MouseAction.Leave) element.Raise(action, e);
                    else
                        for (UIElement target = (action is MouseAction.Move or MouseAction.Up ? captured : null) ?? element; target != null && !e.Handled; target = target.parent)
                            target.Raise(action, e);
                }
                finally
                {
                    if (action == MouseAction.Up) (buttonDown, captured) = (false, null);
                }
            });
        }

        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (Application.Current == null || !Application.Current.OnUnhandledException(ex)) throw;
            }
            finally
            {
                Deployment.Current.Dispatcher.Run();
            }
        }
    }
}
