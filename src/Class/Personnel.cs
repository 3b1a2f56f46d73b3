/*
 * Builds and drives the dots that stand for tracked tags on a canvas. Create_Default gives a 15 by
 * 15 blue ellipse, and HighLight and RemoveHighLight switch its fill between yellow and blue,
 * doing nothing on null. Create_Storyboard must run once per tag and ellipse before
 * Update_Storyboard can be used. It stores a two-animation storyboard in the ellipse's resources
 * under a key that Update_Storyboard reads back and retargets. Both methods record the destination
 * point in the ellipse's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Telerik.Windows.Controls;

namespace MineTracker.Class
{
    public class Personnel
    {
        public static Ellipse Create_Default()
        {

            Ellipse Ellipse = new Ellipse();
            SolidColorBrush Brush = new SolidColorBrush();
            Ellipse.Width = 15;
            Ellipse.Height = 15;
            Brush.Color = Colors.Blue;
            Ellipse.Fill = Brush;
            return Ellipse;

        }

        public static void HighLight(Ellipse Ellipse)
        {
            if (Ellipse != null)
            {
                SolidColorBrush Brush = new SolidColorBrush();
                Brush.Color = Colors.Yellow;
                Ellipse.Fill = Brush;
            }

        }
        public static void RemoveHighLight(Ellipse Ellipse)
        {
            if (Ellipse != null)
            {
                SolidColorBrush Brush = new SolidColorBrush();
                Brush.Color = Colors.Blue;
                Ellipse.Fill = Brush;
            }
        }

        //Set a New Tagroute
        public static void Update_Storyboard(Duration AnimationDuration, Point lastPos,MineTracker.Silverlight.Model.TagLocation Tag, Ellipse Ellipse)
        {

            // The key is "sb_tag" plus the tag ID, so TagID 7 gives "sb_tag7", and it must match
            // what Create_Storyboard added to this ellipse. Children[0] drives X and Children[1]
            // drives Y because Create_Storyboard adds them in that order.
            Storyboard sb = (Storyboard)Ellipse.Resources["sb_tag" + Tag.TagID];
            DoubleAnimation da_x = (DoubleAnimation)sb.Children[0];
            DoubleAnimation da_y = (DoubleAnimation)sb.Children[1];

            // The storyboard is stopped before its animations are edited and begun again
            // afterwards, so each call starts a fresh run from lastPos to the tag's new
            // coordinates.
            sb.Stop();
            da_x.From = lastPos.X;
            da_x.To = Tag.CoordinateX;
            da_x.Duration = AnimationDuration;
            da_y.From = lastPos.Y;
            da_y.To = Tag.CoordinateY;
            da_y.Duration = AnimationDuration;
            sb.Begin();
            Ellipse.Tag = new Point(Tag.CoordinateX, Tag.CoordinateY);

        }

        public static void Create_Storyboard(Duration AnimationDuration, Canvas Display, MineTracker.Silverlight.Model.TagLocation Tag, Ellipse Ellipse)
        {


            Storyboard storyboard = new Storyboard();

            DoubleAnimation da_x = new DoubleAnimation();
            DoubleAnimation da_y = new DoubleAnimation();

            // The start is the ellipse's current origin in Display's coordinates, found through
            // its visual transform, so the first run begins where the ellipse is already drawn.
            da_x.From = Position.Element_PositionRealativeToCanvas_X(Ellipse, Display);
            da_x.To = Tag.CoordinateX;
            da_x.Duration = AnimationDuration;
            Storyboard.SetTarget(da_x, Ellipse);
            // These animations drive the Canvas.Left and Canvas.Top attached properties, so they
            // move the ellipse only while it sits in a Canvas.
            Storyboard.SetTargetProperty(da_x, new PropertyPath("(Canvas.Left)"));
            storyboard.Children.Add(da_x);

            da_y.From = Position.Element_PositionRealativeToCanvas_Y(Ellipse, Display);
            da_y.To = Tag.CoordinateY;
            da_y.Duration = AnimationDuration;
            Storyboard.SetTargetProperty(da_y, new PropertyPath("(Canvas.Top)"));
            Storyboard.SetTarget(da_y, Ellipse);
            storyboard.Children.Add(da_y);

            // Adding a key that is already in the ellipse's resources fails, so a later move of
            // the same tag on this ellipse has to go through Update_Storyboard.
            Ellipse.Resources.Add("sb_tag" + Tag.TagID, storyboard);

            Ellipse.Tag = new Point(Tag.CoordinateX, Tag.CoordinateY);

            storyboard.Begin();

        }







    }
}
