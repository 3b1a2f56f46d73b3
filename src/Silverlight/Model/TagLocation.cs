/*
 * Holds one position report for a tag, giving its map, X and Y coordinates and a date, plus a list
 * of such reports. Asset uses TagID to name a marker's storyboard and uses the coordinates as
 * animation targets. Copy, Fill and FindByID work as in the other model lists, and sorting goes by
 * TagID.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace MineTracker.Silverlight.Model
{
    public class TagLocation : IComparable
    {
        private int _TagID; public int TagID { get { return _TagID; } set { _TagID = value; } }
        private int _MapID; public int MapID { get { return _MapID; } set { _MapID = value; } }
        private double _CoordinateX; public double CoordinateX { get { return _CoordinateX; } set { _CoordinateX = value; } }
        private double _CoordinateY; public double CoordinateY { get { return _CoordinateY; } set { _CoordinateY = value; } }
        /// <summary>
        /// The date starts at the default DateTime value until a report sets it.
        /// </summary>
        private DateTime _TagLocationDate = new DateTime(); public DateTime TagLocationDate { get { return _TagLocationDate; } set { _TagLocationDate = value; } }

        public TagLocation()
        {
        }

        public TagLocation(TagLocation item)
            : this()
        {
            Copy(item);
        }

        public void Copy(TagLocation item)
        {
            this.TagID = item.TagID;
            this.MapID = item.MapID;
            this.TagLocationDate = item.TagLocationDate;
            this.CoordinateX = item.CoordinateX;
            this.CoordinateY = item.CoordinateY;
        }

        public string ValueMember { get { return "TagID"; } }
        /// <summary>
        /// Both return "TagID", so the ID serves as both key and label.
        /// </summary>
        public string DisplayMember { get { return "TagID"; } }

        int IComparable.CompareTo(object obj)
        {
            if (obj is TagLocation)
            {
                TagLocation er = (TagLocation)obj;
                // Orders numerically by TagID, e.g. 3 before 12. Other object types raise
                // ArgumentException.
                return this.TagID.CompareTo(er.TagID);
            }
            else
                throw new ArgumentException("Object is not a TagLocation");
        }
    }

    public class TagLocations : List<TagLocation>
    {
        public TagLocations()
        {
        }

        public TagLocations(TagLocations list)
            : this()
        {
            Copy(list);
        }

        public void Copy(TagLocations list)
        {
            this.Clear();
            // New TagLocation objects are made, so changing a copied coordinate leaves the source
            // entry alone.
            if (list != null) foreach (TagLocation Entry in list) this.Add(new TagLocation(Entry));
        }

        public void Fill(TagLocations list)
        {
            this.Clear();
            if (list != null) foreach (TagLocation Entry in list) this.Add(Entry);
        }

        public TagLocation FindByID(int id)
        {
            // Returns the first entry with the given TagID, or null when the list holds none.
            foreach (TagLocation Entry in this) if (Entry.TagID == id) return Entry;
            return null;
        }
    }
}
