/*
 * Runs the same checks on the asset and the personnel marker factories through one generic helper.
 * It tests the default size and fill, highlighting and returning to the default colour, and that
 * null is accepted. It also tests the storyboard stored in the marker's resources under "sb_tag"
 * plus the tag ID, which moves the marker's Canvas offsets from where it stands to the tag's
 * coordinates and keeps the target point in Tag, and how an update re-aims that same storyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MineTracker.Class;
using MineTracker.Silverlight.Model;
using Xunit;

namespace MineTracker.Tests
{
    public class MarkerTests
    {
        [Fact]
        public void AnAssetMarkerIsAGreenSquareThatHighlightsAndGlidesToItsTagsPoints()
        {
            CheckMarker(Asset.Create_Default, Asset.HighLight, Asset.RemoveHighLight, Asset.Create_Storyboard, Asset.Update_Storyboard, Colors.Green);
        }

        [Fact]
        public void APersonnelMarkerIsABlueCircleThatHighlightsAndGlidesToItsTagsPoints()
        {
            CheckMarker(Personnel.Create_Default, Personnel.HighLight, Personnel.RemoveHighLight, Personnel.Create_Storyboard, Personnel.Update_Storyboard, Colors.Blue);
        }

        /// <summary>
        /// The five delegates are the marker type's static methods, and colour is the fill the
        /// marker has when it is not highlighted.
        /// </summary>
        static void CheckMarker<T>(Func<T> create, Action<T> highLight, Action<T> removeHighLight,
            Action<Duration, Canvas, TagLocation, T> createStoryboard, Action<Duration, Point, TagLocation, T> updateStoryboard, Color colour)
            where T : Shape
        {
            T marker = create();
            Assert.Equal(15, marker.Width);
            Assert.Equal(15, marker.Height);
            Assert.Equal(colour, ((SolidColorBrush)marker.Fill).Color);
            highLight(marker);
            Assert.Equal(Colors.Yellow, ((SolidColorBrush)marker.Fill).Color);
            removeHighLight(marker);
            Assert.Equal(colour, ((SolidColorBrush)marker.Fill).Color);
            // Both highlight methods must accept null without throwing.
            highLight(null);
            removeHighLight(null);

            var display = new Canvas();
            display.Children.Add(marker);
            // The marker sits on a canvas at (5, 6), and the storyboard's From values come from
            // these offsets.
            Canvas.SetLeft(marker, 5);
            Canvas.SetTop(marker, 6);
            var second = new Duration(TimeSpan.FromSeconds(1));
            var tag = new TagLocation { TagID = 7, CoordinateX = 40, CoordinateY = 50 };
            createStoryboard(second, display, tag, marker);
            // The key is "sb_tag" followed by TagID, so tag 7 gives "sb_tag7".
            var story = (Storyboard)marker.Resources["sb_tag7"];
            var x = (DoubleAnimation)story.Children[0];
            var y = (DoubleAnimation)story.Children[1];
            Assert.Equal((5d, 40d, 6d, 50d), (x.From, x.To, y.From, y.To));
            Assert.Equal(second, y.Duration);
            Assert.Equal((40d, 50d), (Canvas.GetLeft(marker), Canvas.GetTop(marker)));
            Assert.Equal(new Point(40, 50), marker.Tag);
            // A second storyboard for the same tag ID on the same marker throws ArgumentException.
            Assert.Throws<ArgumentException>(() => createStoryboard(second, display, tag, marker));

            var twoSeconds = new Duration(TimeSpan.FromSeconds(2));
            // The update starts from the stored target point (40, 50). It then changes the From,
            // To and Duration of the x and y animations read earlier and starts them again, so x
            // and y now run 40 to 90 and 50 to 10.
            updateStoryboard(twoSeconds, (Point)marker.Tag, new TagLocation { TagID = 7, CoordinateX = 90, CoordinateY = 10 }, marker);
            Assert.Equal((40d, 90d, 50d, 10d), (x.From, x.To, y.From, y.To));
            Assert.Equal(twoSeconds, x.Duration);
            Assert.Equal((90d, 10d), (Canvas.GetLeft(marker), Canvas.GetTop(marker)));
            Assert.Equal(new Point(90, 10), marker.Tag);
        }
    }
}
