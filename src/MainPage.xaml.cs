/*
 * Hosts the main map view: a display canvas inside a root canvas, scaled by a transform named
 * scaler whose negative ScaleY flips the vertical axis. The mouse wheel and a quick second left
 * press zoom in steps of 0.25, within a range of 0.25 to 10. Dragging with the left button held
 * moves the display within the root canvas. IsMouseDown, lastMouseDownPos and lastTicks carry
 * state from the button-down handler to the move and up handlers. OpenSearch_Click, the logo and a
 * demo ellipse focus the search pane when it isn't pinned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using MineTracker.Silverlight.Model;
using MineTracker.Class;
using System.Net.Sockets;
using MineTracker.Model;

namespace MineTracker
{
    /// <summary>
    /// Main display for the Minetracker.
    /// </summary>
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        #region Constants

        protected const int MapID = 5; //Global Map ID for the current map.

        protected const string Map_Theme = "FourLeaf.xaml";
        /// <summary>
        /// Target size of the drawn structure in display units; Map_Scale_To_Structure divides
        /// these by the structure's largest coordinates.
        /// </summary>
        protected const int Display_Max_X = 1070;
        protected const int Display_Max_Y = 765;

        protected const string cmbReference_Default = "Select Ref. Point";
        protected const string imgReference_Default = "Images/Reference.PNG";
        protected const string imgReference_Highlight = "Images/ReferenceHighlight.PNG";

        protected const string imgMiner_Default = "Images/Miner.PNG";
        protected const string imgMiner_Highlight = "Images/MinerHighlight.PNG";

        protected const string imgPinned = "Images/pined.PNG";
        protected const string imgPinned_Highlight = "Images/pinedhighlight.PNG";

        protected const string imgUnPinned = "Images/unpined.PNG";
        protected const string imgUnPinned_Highlight = "Images/unpinedhighlight.PNG";

        protected const string imgTruck_Default = "Images/Truck.PNG";
        protected const string imgTruck_Highlight = "Images/TruckHighlight.PNG";

        #endregion Constants

        #region Variables

        //Structure measurements (Real world meters)
        private double minX = Double.MaxValue;
        /// <summary>
        /// The minimum bounds start at Double.MaxValue and the maximum bounds at Double.MinValue,
        /// the usual seeds for a running minimum and maximum.
        /// </summary>
        private double maxX = Double.MinValue;
        private double minY = Double.MaxValue;
        private double maxY = Double.MinValue;


        private double curZoomLevel = 1;

        bool Miner_MouseOver = false;

        string Selection_Last = "";
        string Selection_Last_Type = "";

        private bool IsMouseDown = false;

        private bool ContentMenu_Expanded = false;
        private bool ContentMenu_Pinned = false;

        private bool DetailMenu_Expanded = false;
        private bool DetailMenu_Pinned = false;

        private bool Socket_Connected = false;

        PersonnelTags PersonnelTags = new PersonnelTags();
        AssetTags AssetTags = new AssetTags();

        Duration AnimationDuration = new Duration(TimeSpan.FromMilliseconds(1000));

        Point lastMousePos;
        Point lastMouseDownPos;
        /// <summary>
        /// Time of the previous left press in DateTime ticks of 100 ns each. It is zero until the
        /// first press, so the first press never counts as a double-click.
        /// </summary>
        long lastTicks;

        Socket MSocket;
        #endregion

        #region Constructor, InitForm, InitVariables
        /// <summary>
        /// Constructor, et.
        /// </summary>
        public MainPage()
        {
            // Required to initialize variables
            InitializeComponent();
            // Runs after InitializeComponent because it adds to cnvsDisplay, which that call
            // creates from the XAML.
            PopulateControls();
        }

        void PopulateControls()
        {
            Ellipse Ell = new Ellipse();
            SolidColorBrush Brush = new SolidColorBrush(Colors.Blue);

            Ell.Height = 100;
            Ell.Width = 100;
            Ell.Fill = Brush;
            Ell.MouseLeftButtonDown += new MouseButtonEventHandler(DynEllipse_MouseLeftButtonDown);

            cnvsDisplay.Children.Add(Ell);
        }

        void DynEllipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


            if (!radSearchPane.IsPinned)
            {
                radSearchPane.Focus();
                // Marking the event handled stops it bubbling up to cnvsDisplay, whose handler
                // would otherwise start a drag or count the press toward a double-click zoom. When
                // the pane is pinned, the press still bubbles.
                e.Handled = true;
            }
        }





        #endregion Constructor, InitForm, InitVariables

        #region Event Handlers and helpers

        #region 1.0 Main page events

        private void OpenSearch_Click(object sender, RoutedEventArgs e)
        {
            if (!radSearchPane.IsPinned)
            {
                radSearchPane.Focus();

            }
        }

        #endregion End Main page events


        #region 2.0 Canvas


        private void cnvsDisplay_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            double deltaZoom = e.Delta;
            // Only the wheel direction is kept, so each wheel event moves the zoom by exactly
            // 0.25, whatever the size of Delta.
            deltaZoom = Math.Sign(deltaZoom);

            double Zoom = scaler.ScaleX + (deltaZoom * 0.25);

            // Steps past the limits are dropped, not clamped. At 0.25, scrolling down computes 0
            // and returns with the scale unchanged.
            if (Zoom < 0.25) { return; }
            else if (Zoom > 10) { return; }

            scaler.ScaleX = Zoom;
            // ScaleY stays the negative of ScaleX so the vertical flip survives every zoom.
            scaler.ScaleY = -Zoom;

        }

        private void cnvsDisplay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseDown = true;
            // Capturing the mouse keeps move and up events coming to the canvas while the pointer
            // is dragged outside it.
            cnvsDisplay.CaptureMouse();

            // Recorded in cnvsDisplay's own coordinates, the same space MouseMove reads the
            // pointer in.
            lastMouseDownPos = e.GetPosition(cnvsDisplay);


            //Double clicked
            if ((DateTime.Now.Ticks - lastTicks) < 2310000)
            {
                // 2,310,000 ticks is 231 ms, so a press that soon after the previous one zooms in
                // one 0.25 step. At the limit of 10, the early return also skips the lastTicks
                // update below.
                double Zoom = scaler.ScaleX + 0.25;

                if (Zoom > 10) { return; }

                scaler.ScaleX = Zoom;
                scaler.ScaleY = -Zoom;

            }

            // Stored on every press not stopped at the zoom limit, so three quick presses give two
            // zoom steps.
            lastTicks = DateTime.Now.Ticks;

        }

        private void cnvsDisplay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsMouseDown)
            {
                IsMouseDown = false;
                // Clearing the flag makes later moves stop shifting the display.
                cnvsDisplay.ReleaseMouseCapture();
            }



        }

        private void cnvsDisplay_MouseMove(object sender, MouseEventArgs e)
        {

            cnvsDisplay.CaptureMouse();
            lastMousePos = e.GetPosition(cnvsDisplay);

            if (IsMouseDown)
            {
                // Current top-left corner of cnvsDisplay in cnvsRoot's coordinates, the base to
                // which the drag offset is added.
                Point posCanvasOrigin = Position.Element_PositionRealativeToCanvas(cnvsDisplay, cnvsRoot);
                // Shifts the display by the pointer's offset from where the button went down; the
                // offset is in the display's own space, so the scaler turns it into cnvsRoot's.
                posCanvasOrigin.X += (lastMousePos.X - lastMouseDownPos.X) * scaler.ScaleX;
                posCanvasOrigin.Y += (lastMousePos.Y - lastMouseDownPos.Y) * scaler.ScaleY;

                // Writes the new origin back as Canvas.Left and Canvas.Top within cnvsRoot.
                Position.Element_UpdatePosition(cnvsDisplay, cnvsRoot, posCanvasOrigin);
            }
        }

        private void Map_Scale_To_Structure()
        {
            // Fits the structure's largest coordinates to the display size; for example, a maxX of
            // 535 gives a ScaleX of 1070 / 535 = 2. Only maxX and maxY are used, not the minimums,
            // and ScaleY is negated to flip the vertical axis.
            scaler.ScaleX = Display_Max_X / maxX;
            scaler.ScaleY = -(Display_Max_Y / maxY);

            // Scaling and the flip pivot on the point (maxX, maxY).
            scaler.CenterX = maxX;
            scaler.CenterY = maxY;
        }




        #endregion 2.0 Canvas



        #region Selection Behavior


        private void btnSearch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Logo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!radSearchPane.IsPinned)
            {
                radSearchPane.Focus();            
            }
        }

        private void Logo_MouseEnter(object sender, MouseEventArgs e)
        {
            // The cursor is set on grdRoot, so it stays a hand across that grid until
            // Logo_MouseLeave sets it back to the arrow.
            grdRoot.Cursor = Cursors.Hand;
        }

        private void Logo_MouseLeave(object sender, MouseEventArgs e)
        {
            grdRoot.Cursor = Cursors.Arrow;

        }


        #endregion




    }
}
#endregion
