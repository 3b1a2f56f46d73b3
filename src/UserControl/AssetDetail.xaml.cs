/*
 * A detail panel that shows one asset tag in text boxes. Populate copies the tag's MAC address,
 * name, model number, coordinates and location time into the boxes, and Clear empties every box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MineTracker.Silverlight.Model;
using Telerik.Windows.Controls;


namespace MineTracker.UserControl
{
    public partial class AssetDetail : System.Windows.Controls.UserControl
    {
        public AssetDetail()
        {
            InitializeComponent();
        }

        public AssetDetail(AssetTag AssetTag)
        {
            InitializeComponent();
            Populate(AssetTag);

            // Populate dereferences the tag, so a null tag throws before the control's Name is set
            // here.
            base.Name = "grdAssetDetail";
        }

        //Setters
        public void Populate(AssetTag AssetTag)
        {
            txtMACAddress.Text = AssetTag.MACAddress;

            txtName.Text = AssetTag.AssetName;
            txtModel.Text = AssetTag.AssetModelNumber;
            // Convert.ToString formats the numbers and the date with the current culture, so 12.5
            // may show as "12,5".
            txtCurrentX.Text = Convert.ToString(AssetTag.CoordinateX);
            txtCurrentY.Text = Convert.ToString(AssetTag.CoordinateY);
            txtTime.Text = Convert.ToString(AssetTag.TagLocationDate);
        }

        public void Clear()
        {
            txtMACAddress.Text = "";

            txtName.Text = "";
            txtModel.Text = "";
            txtCurrentX.Text = "";
            txtCurrentY.Text = "";
            txtTime.Text = "";
        }
    }
}
