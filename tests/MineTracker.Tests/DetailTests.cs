/*
 * Tests that the asset and personnel detail panels, each built from a tag, copy the tag's fields
 * into their six text boxes and that Clear empties every box. For each panel the test gathers the
 * boxes in display order, reads them all through Texts and compares them with the expected strings
 * in one assertion.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using MineTracker.Silverlight.Model;
using MineTracker.UserControl;
using Xunit;

namespace MineTracker.Tests
{
    public class DetailTests
    {
        /// <summary>
        /// A fixed time, so the expected text for txtTime can be worked out in the test itself.
        /// </summary>
        static readonly DateTime Seen = new DateTime(2026, 12, 13, 8, 30, 0);

        /// <summary>
        /// Keeps each box's Text in the order given, so one Assert.Equal checks every field at
        /// once.
        /// </summary>
        static string[] Texts(params TextBox[] boxes) => boxes.Select(box => box.Text).ToArray();

        [Fact]
        public void AnAssetDetailShowsItsTagAndClearBlanksEveryField()
        {
            var panel = new AssetDetail(new AssetTag { AssetName = "Loader 4", AssetModelNumber = "LH517", MACAddress = "00:1A:2B:3C:4D:5E", CoordinateX = 12.5, CoordinateY = -3, TagLocationDate = Seen });
            TextBox[] fields = { panel.txtName, panel.txtModel, panel.txtMACAddress, panel.txtCurrentX, panel.txtCurrentY, panel.txtTime };

            Assert.Equal("grdAssetDetail", panel.Name);
            // 12.5 and the date go through Convert.ToString, so the expectation uses the same
            // culture-dependent format as the panel (12.5 shows as "12,5" under a comma-decimal
            // culture). The whole number -3 is written out.
            Assert.Equal(new[] { "Loader 4", "LH517", "00:1A:2B:3C:4D:5E", Convert.ToString(12.5), "-3", Convert.ToString(Seen) }, Texts(fields));
            panel.Clear();
            // After Clear every box holds the empty string, so none is left null.
            Assert.All(Texts(fields), text => Assert.Equal("", text));
        }

        [Fact]
        public void APersonnelDetailShowsItsTagWithTheNameJoinedByACommaAndClearBlanksEveryField()
        {
            var panel = new PersonnelDetail(new PersonnelTag { FirstName = "Ada", LastName = "Okafor", JobTitleName = "Shift boss", MACAddress = "00:1A:2B:3C:4D:60", CoordinateX = 7, CoordinateY = 81.25, TagLocationDate = Seen });
            TextBox[] fields = { panel.txtName, panel.txtJobTitle, panel.txtMACAddress, panel.txtCurrentX, panel.txtCurrentY, panel.txtTime };

            Assert.Equal("grdPersonnelDetail", panel.Name);
            // First and last name are joined with a comma and no space. The whole number 7 shows
            // as "7", while 81.25 and the time follow the current culture.
            Assert.Equal(new[] { "Ada,Okafor", "Shift boss", "00:1A:2B:3C:4D:60", "7", Convert.ToString(81.25), Convert.ToString(Seen) }, Texts(fields));
            panel.Clear();
            Assert.All(Texts(fields), text => Assert.Equal("", text));

            // Populate can also be called on a panel that has already been cleared. With FirstName
            // unset, the name box still holds the comma, giving ",Okafor".
            panel.Populate(new PersonnelTag { LastName = "Okafor" });
            Assert.Equal(",Okafor", panel.txtName.Text);
        }
    }
}
