/*
 * A detail panel that shows one personnel tag in text boxes. Populate fills the boxes with the
 * tag's MAC address, name, job title, coordinates and location time, and Clear empties every box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MineTracker.Silverlight.Model;
using MineTracker.Class;


namespace MineTracker.UserControl
{
    public partial class PersonnelDetail : System.Windows.Controls.UserControl
    {
        public PersonnelDetail()
        {
            InitializeComponent();
        }

        public PersonnelDetail(PersonnelTag PersonnelTag)
        {
            InitializeComponent();
            Populate(PersonnelTag);

            // Populate dereferences the tag, so a null tag throws before the control's Name is set
            // here.
            base.Name = "grdPersonnelDetail";
        }

        //Setters
        public void Populate(PersonnelTag PersonnelTag)
        {
            txtMACAddress.Text = PersonnelTag.MACAddress;

            // Joins the names with a comma and no space, so first name "A" and last name "B" give
            // "A,B". A null part adds nothing to the string.
            txtName.Text = PersonnelTag.FirstName + "," + PersonnelTag.LastName;
            txtJobTitle.Text = PersonnelTag.JobTitleName;
            // Convert.ToString uses the current culture, so the decimals and the date follow the
            // viewer's regional format.
            txtCurrentX.Text = Convert.ToString(PersonnelTag.CoordinateX);
            txtCurrentY.Text = Convert.ToString(PersonnelTag.CoordinateY);
            txtTime.Text = Convert.ToString(PersonnelTag.TagLocationDate);
        }

        public void Clear()
        {
            txtMACAddress.Text = "";

            txtName.Text = "";
            txtJobTitle.Text = "";
            txtCurrentX.Text = "";
            txtCurrentY.Text = "";
            txtTime.Text = "";
        }
    }


}
