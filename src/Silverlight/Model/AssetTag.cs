/*
 * Models an asset's tag and its last reported position, plus a list of such tags. AssetTag copies
 * field by field, through Copy or the copy constructor. AssetTags builds on List<AssetTag>: Copy
 * makes new AssetTag objects, Fill reuses the same instances, and FindByID does a linear search by
 * TagID. Sorting through IComparable orders tags by MACAddress.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace MineTracker.Silverlight.Model
{
    public class AssetTag : IComparable
    {
        private string _MACAddress; public string MACAddress { get { return _MACAddress; } set { _MACAddress = value; } }
        private int _TagID; public int TagID { get { return _TagID; } set { _TagID = value; } }
        private int _MapID; public int MapID { get { return _MapID; } set { _MapID = value; } }
        private int _AssetID; public int AssetID { get { return _AssetID; } set { _AssetID = value; } }
        private string _AssetName; public string AssetName { get { return _AssetName; } set { _AssetName = value; } }
        private string _AssetModelNumber; public string AssetModelNumber { get { return _AssetModelNumber; } set { _AssetModelNumber = value; } }
        private int _AssetTypeID; public int AssetTypeID { get { return _AssetTypeID; } set { _AssetTypeID = value; } }
        private string _AssetTypeName; public string AssetTypeName { get { return _AssetTypeName; } set { _AssetTypeName = value; } }
        private DateTime _TagLocationDate; public DateTime TagLocationDate { get { return _TagLocationDate; } set { _TagLocationDate = value; } }
        private Double _CoordinateX; public Double CoordinateX { get { return _CoordinateX; } set { _CoordinateX = value; } }
        private Double _CoordinateY; public Double CoordinateY { get { return _CoordinateY; } set { _CoordinateY = value; } }

        public AssetTag()
        {
        }

        public AssetTag(AssetTag item)
            : this()
        {
            // this() runs first, and then Copy overwrites every field with the source's values.
            Copy(item);
        }

        public void Copy(AssetTag item)
        {
            this.MACAddress = item.MACAddress;
            this.TagID = item.TagID;
            this.MapID = item.MapID;
            this.AssetID = item.AssetID;
            this.AssetName = item.AssetName;
            this.AssetModelNumber = item.AssetModelNumber;
            this.AssetTypeID = item.AssetTypeID;
            this.AssetTypeName = item.AssetTypeName;
            this.TagLocationDate = item.TagLocationDate;
            this.CoordinateX = item.CoordinateX;
            this.CoordinateY = item.CoordinateY;
        }

        /// <summary>
        /// These return property names as strings, not values: TagID serves as the key and
        /// MACAddress as the label.
        /// </summary>
        public string ValueMember { get { return "TagID"; } }
        public string DisplayMember { get { return "MACAddress"; } }

        /// <summary>
        /// Implemented explicitly, so it is reached only through IComparable, for example by
        /// List.Sort with the default comparer. It compares MACAddress strings, and any object that
        /// is not an AssetTag raises ArgumentException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is AssetTag)
            {
                AssetTag er = (AssetTag)obj;
                return this.MACAddress.CompareTo(er.MACAddress);
            }
            else
                throw new ArgumentException("Object is not an AssetTag");
        }
    }

    public class AssetTags : List<AssetTag>
    {
        public AssetTags()
        {
        }

        public AssetTags(AssetTags list)
            : this()
        {
            Copy(list);
        }

        public void Copy(AssetTags list)
        {
            // Clearing first means the result holds only the copies. A null list leaves it empty.
            this.Clear();
            if (list != null) foreach (AssetTag Entry in list) this.Add(new AssetTag(Entry));
        }

        public void Fill(AssetTags list)
        {
            this.Clear();
            // Fill adds the same objects, so a change made through either list shows in both.
            if (list != null) foreach (AssetTag Entry in list) this.Add(Entry);
        }

        public AssetTag FindByID(int id)
        {
            // Returns the first entry whose TagID equals id, or null when none does. For example,
            // with tags 3, 5, 5, FindByID(5) returns the first 5.
            foreach (AssetTag Entry in this) if (Entry.TagID == id) return Entry;
            return null;
        }
    }
}
