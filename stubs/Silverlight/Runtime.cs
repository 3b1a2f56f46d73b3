// Stand-in for the rest of the Silverlight runtime that MineTracker names: the dispatcher, the
// page's HTML bridge (there is no page: Eval writes the script to standard error), and one type
// each in System.Windows.Ink and System.Windows.Documents, whose namespaces the files import.
using System.Collections.Generic;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action a) => queue.Enqueue(a);

        internal void Run()
        {
            while (queue.Count > 0) queue.Dequeue()();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public sealed class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
    public sealed class Stroke { }
}

namespace System.Windows.Documents
{
    public sealed class Run { }
}
