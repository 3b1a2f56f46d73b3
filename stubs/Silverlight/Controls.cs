// Stand-in for Silverlight's System.Windows.Controls, plus the Silverlight Toolkit's Expander and
// DockPanel: the controls that MineTracker's XAML and code use, without layout or templates.
using System.Windows.Input;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>Makes this control the focused element.</summary>
        public bool Focus()
        {
            FocusManager.focused = this;
            return true;
        }
    }

    public class ContentControl : Control
    {
        object content;

        public object Content
        {
            get { return content; }
            set { Adopt(this, value); content = value; }
        }
    }

    public class UserControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { Adopt(this, value); content = value; }
        }
    }

    public class ItemCollection : PresentationFrameworkCollection<object>
    {
        internal ItemCollection(UIElement owner) : base(owner) { }
    }

    public class ItemsControl : Control
    {
        public ItemsControl() { Items = new ItemCollection(this); }
        public ItemCollection Items { get; }
    }

    public class UIElementCollection : PresentationFrameworkCollection<UIElement>
    {
        internal UIElementCollection(UIElement owner) : base(owner) { }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
    }

    public class Grid : Panel { }

    public class Canvas : Panel
    {
        public static double GetLeft(UIElement element) => element.left;
        public static double GetTop(UIElement element) => element.top;
        public static void SetLeft(UIElement element, double length) => element.left = length;
        public static void SetTop(UIElement element, double length) => element.top = length;
    }

    public class Border : FrameworkElement
    {
        UIElement child;

        public UIElement Child
        {
            get { return child; }
            set { Adopt(this, value); child = value; }
        }
    }

    public class Button : ContentControl
    {
        bool pressed;

        /// <summary>Raised when the left button goes up on the button after going down on it.</summary>
        public event RoutedEventHandler Click;

        public Button()
        {
            MouseLeftButtonDown += (sender, e) => { pressed = true; e.Handled = true; };
            MouseLeftButtonUp += (sender, e) =>
            {
                if (!pressed) return;
                pressed = false;
                e.Handled = true;
                Click?.Invoke(this, new RoutedEventArgs());
            };
        }
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
    }

    public class TextBlock : FrameworkElement { }

    public class Image : FrameworkElement { }

    /// <summary>The Silverlight Toolkit's Expander; its header is not modelled.</summary>
    public class Expander : ContentControl { }

    /// <summary>The Silverlight Toolkit's DockPanel; docking is layout and is not modelled.</summary>
    public class DockPanel : Panel { }
}
