using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

// The plug-in, the application and the focus are one per process, as in a browser page.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MineTracker.Tests
{
    public class MainPageTests
    {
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
            Assert.Equal(-1, page.scaler.ScaleY);
            Assert.Contains(page.tviAssets, page.tvMapObjects.Items);
            Assert.Same(page.radSearchPane, page.FindName("radSearchPane"));
            Assert.Same(page.grdRootTheme, page.grdRoot.Resources);
            Assert.Equal(new Uri("Themes/FourLeaf.xaml", UriKind.Relative), Assert.Single(page.grdRootTheme.MergedDictionaries).Source);
            var ellipse = Assert.IsType<Ellipse>(Assert.Single(page.cnvsDisplay.Children));
            Assert.Equal(100, ellipse.Width);
            Assert.Equal(100, ellipse.Height);
            Assert.Equal(Colors.Blue, ((SolidColorBrush)ellipse.Fill).Color);
        }
    }
}
