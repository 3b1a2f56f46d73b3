using System;
using System.Collections.Generic;

namespace MineTracker.Silverlight.Model {

    /// <summary>
    /// Tracked inventory asset location data class.  This class is used
    /// as the DataContext for our Silverlight data binding
    /// </summary>
    public class AssetLocation : IComparable {
        private int _MapId;
        /// <summary>
        /// -1 marks an asset whose ID has not been set; FindByID(-1) would match such items.
        /// </summary>
        private int _AssetID = -1;

        private string _Name;
        private DateTime _TagLocationDate;
        private double _CoordinateX;
        private double _CoordinateY;

        /// <summary>
        /// Constructor
        /// </summary>
        public AssetLocation() {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="item">Source object</param>
        public AssetLocation(AssetLocation item)
            : this() {
            Copy(item);
        }

        /// <summary>
        /// Copies the entire class
        /// </summary>
        /// <param name="item">Source object</param>
        public void Copy(AssetLocation item) {
            // Shallow field copy; the string and date are shared or copied by value, nothing else
            // is referenced.
            this.MapId = item.MapId;
            this.AssetID = item.AssetID;
            this.Name = item.Name;
            this.TagLocationDate = item.TagLocationDate;
            this.CoordinateX = item.CoordinateX;
            this.CoordinateY = item.CoordinateY;
        }

        public int MapId {
            get { return _MapId; }
            set { _MapId = value; }
        }

        public int AssetID {
            get { return _AssetID; }
            set { _AssetID = value; }
        }

        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public DateTime TagLocationDate {
            get { return _TagLocationDate; }
            set { _TagLocationDate = value; }
        }

        public double CoordinateX {
            get { return _CoordinateX; }
            set { _CoordinateX = value; }
        }

        public double CoordinateY {
            get { return _CoordinateY; }
            set { _CoordinateY = value; }
        }

        /// <summary>
        /// Names of the properties used as the value and display bindings in lists.
        /// </summary>
        public string ValueMember {
            get { return "AssetID"; }
        }
        public string DisplayMember {
            get { return "Name"; }
        }

        /// <summary>
        /// Orders only by MapId, so items on the same map compare as equal whatever their ID.
        /// </summary>
        int IComparable.CompareTo(object obj) {
            if (obj is AssetLocation) {
                AssetLocation item = (AssetLocation)obj;
                return MapId.CompareTo(item.MapId);
            } else
                throw new ArgumentException("Object is not a AssetLocation");
        }

    }  // AssetLocation

    /// <summary>
    /// Exportable collection class tied to AssetLocation
    /// Strongly type generic List is used.
    /// </summary>
    public class AssetLocations : List<AssetLocation>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AssetLocations()
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="list"></param>
        public AssetLocations(AssetLocations list)
            : this()
        {
            Copy(list);
        }

        
        /// <summary>
        /// Copy
        /// </summary>
        /// <param name="list"></param>
        public void Copy(AssetLocations list)
        {
            // Clears first even when list is null, so Copy(null) leaves an empty list.
            Clear();
            if (list != null)
            {
                foreach (AssetLocation AssetLocation in list)
                {
                    // Each entry is a new AssetLocation, so edits to the source items do not
                    // affect this list.
                    Add(new AssetLocation(AssetLocation));
                }
            }
        }

        /// <summary>
        /// Copy by referece fill
        /// </summary>
        /// <param name="list"></param>
        public void Fill(AssetLocations list)
        {
            // Unlike Copy, the same item objects are shared with the source list.
            Clear();
            if (list != null)
            {
                foreach (AssetLocation AssetLocation in list)
                {
                    Add(AssetLocation);
                }
            }
        }
        /// <summary>
        /// helperfunction to find an item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AssetLocation FindByID(int id)
        {
            // Linear scan returning the first match; returns null when no item has the id.
            foreach (AssetLocation AssetLocation in this)
            {
                if (AssetLocation.AssetID == id) return AssetLocation;
            }  // foreach
            return null;
        }
    }  // AssetLocations
}
