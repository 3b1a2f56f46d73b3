/*
 * Draws tracked tags as small rectangles on a Canvas and moves them with storyboards.
 * Create_Default makes the green marker, and HighLight and RemoveHighLight switch its fill between
 * yellow and green. Create_Storyboard must run first for a tag. It builds a two-animation
 * storyboard and stores it in the rectangle's Resources under "sb_tag" plus the tag ID.
 * Update_Storyboard later fetches that same key to retarget the animations. Both methods record
 * the destination point in the rectangle's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MineTracker.Silverlight.Model;

namespace MineTracker.Class
{
    public class Asset
    {
        #region Asset Methods

        public static Rectangle Create_Default()
        {
            // Each marker is a 15 by 15 rectangle with its own green brush, the same colour
            // RemoveHighLight restores.
            Rectangle tagRectangle1 = new Rectangle();
            SolidColorBrush tagRectangleBrush = new SolidColorBrush();

            tagRectangle1.Width = 15;
            tagRectangle1.Height = 15;
            tagRectangleBrush.Color = Colors.Green;
            tagRectangle1.Fill = tagRectangleBrush;
            return tagRectangle1;
        }

        public static void HighLight(Rectangle Rectangle)
        {
            // A null rectangle is ignored, here and in RemoveHighLight.
            if (Rectangle != null)
            {
                SolidColorBrush tagRectangleBrush = new SolidColorBrush();
                tagRectangleBrush.Color = Colors.Yellow;
                Rectangle.Fill = tagRectangleBrush;
            }
        }

        public static void RemoveHighLight(Rectangle Rectangle)
        {
            if (Rectangle != null)
            {
                SolidColorBrush tagRectangleBrush = new SolidColorBrush();
                tagRectangleBrush.Color = Colors.Green;
                Rectangle.Fill = tagRectangleBrush;
            }
        }

        public static void Update_Storyboard(Duration AnimationDuration, Point lastPos, TagLocation Tag, Rectangle Rectangle)
        {
            // The key must match the one Create_Storyboard added, e.g. tag 7 looks up "sb_tag7".
            Storyboard storyFinal = (Storyboard)Rectangle.Resources["sb_tag" + Tag.TagID];
            DoubleAnimation tempXDoubleAnimation;
            DoubleAnimation tempYDoubleAnimation;

            // Child 0 animates Canvas.Left and child 1 animates Canvas.Top, the order in which
            // Create_Storyboard adds them.
            tempXDoubleAnimation = (DoubleAnimation)storyFinal.Children[0];
            tempYDoubleAnimation = (DoubleAnimation)storyFinal.Children[1];
            // The storyboard is stopped before From and To change and then begun again, so the
            // move restarts from lastPos instead of continuing toward the old targets.
            storyFinal.Stop();

            tempXDoubleAnimation.From = lastPos.X;
            tempXDoubleAnimation.To = Tag.CoordinateX;
            tempXDoubleAnimation.Duration = AnimationDuration;

            tempYDoubleAnimation.From = lastPos.Y;
            tempYDoubleAnimation.To = Tag.CoordinateY;
            tempYDoubleAnimation.Duration = AnimationDuration;

            storyFinal.Begin();

            Rectangle.Tag = new Point(Tag.CoordinateX, Tag.CoordinateY);
        }

        public static void Create_Storyboard(Duration AnimationDuration, Canvas Display, TagLocation Tag, Rectangle Rectangle)
        {
            Storyboard storyFinal = new Storyboard();
            DoubleAnimation storyLeft = new DoubleAnimation();
            DoubleAnimation storyTop = new DoubleAnimation();

            // The X start comes from Position.Element_PositionRealativeToCanvas_X for the
            // rectangle within Display, and the Y start is taken the same way below.
            storyLeft.From = Position.Element_PositionRealativeToCanvas_X(Rectangle, Display);
            storyLeft.To = Tag.CoordinateX;
            storyLeft.Duration = AnimationDuration;
            Storyboard.SetTarget(storyLeft, Rectangle);
            Storyboard.SetTargetProperty(storyLeft, new PropertyPath("(Canvas.Left)", new object[] { }));
            storyFinal.Children.Add(storyLeft);

            storyTop.From = Position.Element_PositionRealativeToCanvas_Y(Rectangle, Display);
            storyTop.To = Tag.CoordinateY;
            storyTop.Duration = AnimationDuration;
            Storyboard.SetTargetProperty(storyTop, new PropertyPath("(Canvas.Top)", new object[] { }));
            Storyboard.SetTarget(storyTop, Rectangle);
            storyFinal.Children.Add(storyTop);

            // Later moves for this tag go through Update_Storyboard, which finds this storyboard
            // by the same key.
            Rectangle.Resources.Add("sb_tag" + Tag.TagID, storyFinal);
            Rectangle.Tag = new Point(Tag.CoordinateX, Tag.CoordinateY);
            storyFinal.Begin();
        }
        #endregion
    }
}
