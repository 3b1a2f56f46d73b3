/*
 * Drives MainPage through Plugin, which starts the App and feeds it clicks and raw mouse actions.
 * The tests then check what the page shows: the loaded theme and test ellipse, focus on the search
 * pane, the cursor over the logo, wheel and double-press zoom, dragging the map, and how an
 * exception thrown in a handler is reported. The plug-in, Application.Current and the focused
 * element are shared by the whole process, so tests run one at a time and each test starts a fresh
 * App and page.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

// The plug-in, the application and the focus are one per process, as in a browser page.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MineTracker.Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// The App constructor makes it Application.Current before Plugin.Start runs it. The cast
        /// expects the root visual to be a MainPage and throws if it is not.
        /// </summary>
        static MainPage Start(App app = null)
        {
            app ??= new App();
            Plugin.Start(app);
            return (MainPage)app.RootVisual;
        }

        [Fact]
        public void StartLoadsMainPageWithItsThemeAndTheTestEllipse()
        {
            MainPage page = Start();

            Assert.Same(page.scaler, page.cnvsDisplay.RenderTransform);
            // The map's scale transform starts mirrored on the vertical axis. Later zoom steps
            // keep ScaleY as the negative of ScaleX.
            Assert.Equal(-1, page.scaler.ScaleY);
            Assert.Contains(page.tviAssets, page.tvMapObjects.Items);
            Assert.Same(page.radSearchPane, page.FindName("radSearchPane"));
            Assert.Same(page.grdRootTheme, page.grdRoot.Resources);
            // The theme is the single merged dictionary, and its Source keeps the relative URI
            // from the page's XAML.
            Assert.Equal(new Uri("Themes/FourLeaf.xaml", UriKind.Relative), Assert.Single(page.grdRootTheme.MergedDictionaries).Source);
            var ellipse = Assert.IsType<Ellipse>(Assert.Single(page.cnvsDisplay.Children));
            Assert.Equal(100, ellipse.Width);
            Assert.Equal(100, ellipse.Height);
            Assert.Equal(Colors.Blue, ((SolidColorBrush)ellipse.Fill).Color);
        }

        [Fact]
        public void LogoOpenSearchAndTestEllipseFocusTheSearchPaneOnlyWhenItIsUnpinned()
        {
            // Each opener gets a fresh page. While the pane keeps its loaded pinned state, a click
            // focuses nothing. Once IsPinned is false, the same click focuses the pane.
            foreach (Func<MainPage, UIElement> opener in new Func<MainPage, UIElement>[] { p => p.Logo, p => p.OpenSearch, p => p.cnvsDisplay.Children[0] })
            {
                MainPage page = Start();
                Plugin.Click(opener(page));
                Assert.Null(FocusManager.GetFocusedElement());

                page.radSearchPane.IsPinned = false;
                Plugin.Click(opener(page));
                Assert.Same(page.radSearchPane, FocusManager.GetFocusedElement());
            }
        }

        [Fact]
        public void AnEllipsePressThatOpensTheSearchPaneStartsNoDrag()
        {
            MainPage page = Start();
            UIElement ellipse = page.cnvsDisplay.Children[0];
            page.radSearchPane.IsPinned = false;
            // With the pane unpinned, a press on the ellipse opens the pane, so the later 20-pixel
            // move does not shift the map and Canvas.Left stays 0.
            Plugin.Mouse(MouseAction.Down, ellipse, new Point(10, 10));
            Plugin.Mouse(MouseAction.Move, ellipse, new Point(30, 10));
            Plugin.Mouse(MouseAction.Up, ellipse, new Point(30, 10));
            Assert.Equal(0, Canvas.GetLeft(page.cnvsDisplay));

            page.radSearchPane.IsPinned = true;
            // Once the pane is pinned, the same press starts a drag, and moving from x 10 to 30
            // moves the map left edge to 20.
            Plugin.Mouse(MouseAction.Down, ellipse, new Point(10, 10));
            Plugin.Mouse(MouseAction.Move, ellipse, new Point(30, 10));
            Assert.Equal(20, Canvas.GetLeft(page.cnvsDisplay));
        }

        [Fact]
        public void HoveringTheLogoShowsTheHandCursorAndLeavingItTheArrow()
        {
            MainPage page = Start();
            Plugin.Mouse(MouseAction.Enter, page.Logo);
            Assert.Same(Cursors.Hand, page.grdRoot.Cursor);
            Plugin.Mouse(MouseAction.Leave, page.Logo);
            Assert.Same(Cursors.Arrow, page.grdRoot.Cursor);
        }

        [Fact]
        public void EachWheelNotchZoomsByAQuarterWhateverItsDelta()
        {
            MainPage page = Start();
            // A delta of 480 still zooms only one step, from 1 to 1.25. The later delta of -1
            // steps back down to 1, so each step adds or removes a quarter whatever the delta's
            // size.
            Plugin.Mouse(MouseAction.Wheel, page.cnvsDisplay, null, 480);
            Assert.Equal(1.25, page.scaler.ScaleX);
            Assert.Equal(-1.25, page.scaler.ScaleY);
            Plugin.Mouse(MouseAction.Wheel, page.cnvsDisplay, null, -1);
            Assert.Equal(1, page.scaler.ScaleX);
            Assert.Equal(-1, page.scaler.ScaleY);
        }

        [Fact]
        public void ZoomStepsPastTenOrBelowAQuarterAreIgnored()
        {
            MainPage page = Start();
            // Starting at 1, 36 notches of +0.25 reach 10 and the last four are ignored. Two quick
            // presses, which zoom in elsewhere, also leave 10 as it is.
            for (int notch = 0; notch < 40; notch++) Plugin.Mouse(MouseAction.Wheel, page.cnvsDisplay, null, 120);
            Assert.Equal(10, page.scaler.ScaleX);
            Press(page);
            Press(page);
            Assert.Equal(10, page.scaler.ScaleX);

            // From 10, 39 notches of -0.25 reach 0.25 and the fortieth, which would give 0, is
            // ignored.
            for (int notch = 0; notch < 40; notch++) Plugin.Mouse(MouseAction.Wheel, page.cnvsDisplay, null, -120);
            Assert.Equal(0.25, page.scaler.ScaleX);
            Assert.Equal(-0.25, page.scaler.ScaleY);
        }

        [Fact]
        public void ASecondPressWithin231MsZoomsInAQuarterAndASinglePressDoesNot()
        {
            MainPage page = Start();
            Press(page);
            Assert.Equal(1, page.scaler.ScaleX);
            // Press sends its events back to back, so the second press comes well within the
            // double-press window and zooms by a quarter.
            Press(page);
            Assert.Equal(1.25, page.scaler.ScaleX);
            Assert.Equal(-1.25, page.scaler.ScaleY);
        }

        /// <summary>
        /// A press and release at the same point with no move between them.
        /// </summary>
        static void Press(MainPage page)
        {
            Plugin.Mouse(MouseAction.Down, page.cnvsDisplay, new Point(10, 10));
            Plugin.Mouse(MouseAction.Up, page.cnvsDisplay, new Point(10, 10));
        }

        [Fact]
        public void DraggingTheZoomedMapMovesItByThePointersOffsetUntilRelease()
        {
            MainPage page = Start();
            // The map is zoomed to 1.25 first. The drag offset still equals the pointer's offset
            // in the points given: (30-10, 40-10) = (20, 30).
            Plugin.Mouse(MouseAction.Wheel, page.cnvsDisplay, null, 120);
            Plugin.Mouse(MouseAction.Down, page.cnvsDisplay, new Point(10, 10));
            Plugin.Mouse(MouseAction.Move, page.cnvsDisplay, new Point(30, 40));
            // A second move to the same point leaves the offset at (20, 30), so the offset is
            // measured from the press point and does not add up move after move.
            Plugin.Mouse(MouseAction.Move, page.cnvsDisplay, new Point(30, 40));
            Assert.Equal(20, Canvas.GetLeft(page.cnvsDisplay));
            Assert.Equal(30, Canvas.GetTop(page.cnvsDisplay));

            Plugin.Mouse(MouseAction.Up, page.cnvsDisplay, new Point(30, 40));
            // After the release, moves no longer drag.
            Plugin.Mouse(MouseAction.Move, page.cnvsDisplay, new Point(60, 60));
            Assert.Equal(20, Canvas.GetLeft(page.cnvsDisplay));
            Assert.Equal(30, Canvas.GetTop(page.cnvsDisplay));
        }

        [Fact]
        public void AnExceptionFromAHandlerIsMarkedHandledAndReportedToThePage()
        {
            var app = new App();
            // The App is made here so the test can subscribe to its UnhandledException event.
            MainPage page = Start(app);
            bool handled = false;
            app.UnhandledException += (sender, e) => handled = e.Handled;
            page.Logo.MouseEnter += (sender, e) => throw new InvalidOperationException("no \"tag\"\r\nfound");
            TextWriter error = Console.Error, report = new StringWriter();
            // The report goes to standard error. The error stream is swapped for a StringWriter to
            // capture it and put back in finally, even if the mouse action throws.
            Console.SetError(report);
            try
            {
                Plugin.Mouse(MouseAction.Enter, page.Logo);
            }
            finally
            {
                Console.SetError(error);
            }

            Assert.True(handled);
            // The message's double quotes come out as single quotes and its CR LF as the two
            // characters backslash and n, inside a JavaScript throw statement. The stack trace,
            // starting "   at ", follows the message.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application no 'tag'\\nfound   at ", report.ToString());
            Assert.EndsWith("\");" + Environment.NewLine, report.ToString());
        }
    }
}
