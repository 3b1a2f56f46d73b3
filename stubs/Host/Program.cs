// Stand-in for the browser plug-in that hosts MineTracker: it creates the App, raises Startup, prints
// the RootVisual's named elements as a tree, then reads one action a line from standard input:
//   click NAME | down NAME X Y | move NAME X Y | up NAME X Y | wheel NAME DELTA | enter NAME |
//   leave NAME | show NAME
// NAME is a name from the tree, or NAME/N for a panel's child N; X Y are in RootVisual coordinates.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Host
{
    public static class Program
    {
        public static int Main()
        {
            var app = new MineTracker.App();
            Plugin.Start(app);
            var root = (FrameworkElement)app.RootVisual;
            foreach (var (name, element, depth) in Plugin.NamedElements(root))
                Console.WriteLine($"{new string(' ', 2 * depth)}{name} ({element.GetType().Name})");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Action action;
                try
                {
                    action = Read(root, words);
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException || ex is OverflowException || ex is InvalidCastException)
                {
                    Console.WriteLine($"error: {line}: {ex.Message}");
                    continue;
                }
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"unhandled: {ex}");
                    return 1;
                }
            }
            Plugin.Stop(app);
            return 0;
        }

        static Action Read(FrameworkElement root, string[] words)
        {
            MouseAction mouse = default;
            if (words[0] != "show" && words[0] != "click" && !(Enum.GetNames<MouseAction>().Contains(words[0], StringComparer.OrdinalIgnoreCase) && Enum.TryParse(words[0], true, out mouse)))
                throw new FormatException("unknown action");
            string[] path = words[1].Split('/');
            object target = root.FindName(path[0]) ?? throw new ArgumentException($"no element named {path[0]}");
            if (path.Length > 1) target = ((Panel)target).Children[int.Parse(path[1], CultureInfo.InvariantCulture)];
            if (words[0] == "show") return () => Show(target);
            var element = (UIElement)target;
            if (words[0] == "click") return () => Plugin.Click(element);
            if (mouse is MouseAction.Enter or MouseAction.Leave) return () => Plugin.Mouse(mouse, element);
            if (mouse == MouseAction.Wheel)
            {
                int delta = int.Parse(words[2], CultureInfo.InvariantCulture);
                return () => Plugin.Mouse(mouse, element, null, delta);
            }
            var point = new Point(double.Parse(words[2], CultureInfo.InvariantCulture), double.Parse(words[3], CultureInfo.InvariantCulture));
            return () => Plugin.Mouse(mouse, element, point);
        }

        /// <summary>Prints the type, each property whose value has a text of its own, the Canvas
        /// offsets of an element and whether it has focus.</summary>
        static void Show(object target)
        {
            Console.Write(target.GetType().Name);
            foreach (PropertyInfo property in target.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                object value = property.GetValue(target);
                if (value != null && value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
                    Console.Write(FormattableString.Invariant($" {property.Name}={value}"));
            }
            if (target is UIElement element)
                Console.Write(FormattableString.Invariant($" Canvas.Left={Canvas.GetLeft(element)} Canvas.Top={Canvas.GetTop(element)} Focused={FocusManager.GetFocusedElement() == element}"));
            Console.WriteLine();
        }
    }
}
