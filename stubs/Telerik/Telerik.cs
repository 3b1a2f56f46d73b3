// Stand-in for Telerik's Silverlight docking (RadDocking and its containers and panes) and
// navigation (RadTreeView) controls: containers hold their children as Items, and a pane holds its
// Content. Docking, floating, headers and layout are not modelled.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDocking : ItemsControl { }

    public class RadSplitContainer : ItemsControl
    {
        public Docking.DockState InitialPosition { get; set; }
    }

    public class RadPaneGroup : ItemsControl { }

    public class RadPane : ContentControl
    {
        /// <summary>True unless set, as in Telerik's.</summary>
        public bool IsPinned { get; set; } = true;
    }

    public class RadTreeView : ItemsControl { }

    public class RadTreeViewItem : ItemsControl { }
}

namespace Telerik.Windows.Controls.Docking
{
    public enum DockState { FloatingDockable }
}
