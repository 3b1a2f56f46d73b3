/*
 * Helpers that read and set where a UI element sits. The three reading methods differ only in what
 * they return. Each maps the element's (0,0) corner into another element's coordinates through
 * TransformToVisual, so render transforms along the visual path, such as scaling, are included.
 * Element_UpdatePosition writes a position back through the Canvas attached properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace MineTracker
{
    public class Position
    {
        public static Point Element_PositionRealativeToCanvas(UIElement Element, UIElement RootElement)
        {
            GeneralTransform gtElement = Element.TransformToVisual(RootElement);
            Point ElementPoint = new Point();
            ElementPoint = gtElement.Transform(new Point(0, 0));
            return ElementPoint;

        }
        public static double Element_PositionRealativeToCanvas_X(UIElement Element, UIElement RootElement)
        {
            GeneralTransform gtElement = Element.TransformToVisual(RootElement);
            Point ElementPoint = new Point();
            ElementPoint = gtElement.Transform(new Point(0, 0));
            return ElementPoint.X;

        }

        public static double Element_PositionRealativeToCanvas_Y(UIElement Element, UIElement RootElement)
        {
            GeneralTransform gtElement = Element.TransformToVisual(RootElement);
            Point ElementPoint = new Point();
            ElementPoint = gtElement.Transform(new Point(0, 0));
            return ElementPoint.Y;

        }

        public static void Element_UpdatePosition(UIElement Element, Canvas Canvas, Point Point)
        {
            // These attached properties move the element only when its parent is a Canvas, and the
            // values are read in that parent's coordinates.
            Canvas.SetTop(Element, Point.Y);
            Canvas.SetLeft(Element, Point.X);
        }

    }
}
