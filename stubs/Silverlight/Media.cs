// Stand-in for Silverlight's System.Windows.Media, .Media.Animation and .Shapes: colours and
// brushes, the scale transform, and storyboards. There is no clock: Begin sets each animated
// value to its end at once, and nothing is drawn.
using System.Collections.Generic;
using System.Windows.Media.Animation;

namespace System.Windows.Media
{
    public readonly record struct Color(byte A, byte R, byte G, byte B)
    {
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color(a, r, g, b);
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public static class Colors
    {
        public static Color Blue => Color.FromArgb(255, 0, 0, 255);
        public static Color Green => Color.FromArgb(255, 0, 128, 0);
        public static Color Yellow => Color.FromArgb(255, 255, 255, 0);
    }

    public abstract class Brush : DependencyObject { }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() => Color.ToString();
    }

    /// <summary>A scale and an offset on each axis: all that scale transforms and Canvas offsets
    /// make.</summary>
    public sealed class GeneralTransform
    {
        readonly double scaleX, scaleY, offsetX, offsetY;

        internal GeneralTransform(double scaleX, double scaleY, double offsetX, double offsetY)
        {
            this.scaleX = scaleX; this.scaleY = scaleY; this.offsetX = offsetX; this.offsetY = offsetY;
        }

        public GeneralTransform Inverse => new GeneralTransform(1 / scaleX, 1 / scaleY, -offsetX / scaleX, -offsetY / scaleY);

        public Point Transform(Point point) => new Point(point.X * scaleX + offsetX, point.Y * scaleY + offsetY);

        /// <summary>This transform followed by next.</summary>
        internal GeneralTransform Then(GeneralTransform next) =>
            new GeneralTransform(scaleX * next.scaleX, scaleY * next.scaleY, offsetX * next.scaleX + next.offsetX, offsetY * next.scaleY + next.offsetY);
    }

    public abstract class Transform : DependencyObject
    {
        internal abstract GeneralTransform Value { get; }
    }

    public sealed class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }

        internal override GeneralTransform Value => new GeneralTransform(ScaleX, ScaleY, CenterX * (1 - ScaleX), CenterY * (1 - ScaleY));
    }
}

namespace System.Windows.Media.Animation
{
    public abstract class Timeline : DependencyObject
    {
        internal DependencyObject target;
        internal PropertyPath targetProperty;

        public Duration Duration { get; set; }
    }

    public sealed class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
    }

    public sealed class Storyboard : Timeline
    {
        public List<Timeline> Children { get; } = new List<Timeline>();

        public static void SetTarget(Timeline element, DependencyObject value) => element.target = value;

        public static void SetTargetProperty(Timeline element, PropertyPath path) => element.targetProperty = path;

        /// <summary>Sets each animation's target property, such as (Canvas.Left), to its To value.</summary>
        public void Begin()
        {
            // Children other than DoubleAnimations with a To value, including nested storyboards
            // that Silverlight would run, are skipped. From, Duration and the animated property's
            // current value are never read.
            foreach (Timeline child in Children)
                if (child is DoubleAnimation animation && animation.To.HasValue)
                    XamlLoader.SetMember(animation.target, animation.targetProperty.Path.Trim('(', ')'), animation.To.Value, null);
        }

        /// <summary>Leaves the animated values as they are.</summary>
        public void Stop() { }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
    }

    public sealed class Ellipse : Shape { }

    public sealed class Rectangle : Shape { }
}
