/*
 * Models a named line on a map, stored as a list of point strings and tied to a Map object, plus a
 * list of such lines. MapLine keeps its map in MapObj and exposes the map's ID through MapId,
 * which reads and writes that object. MapLines finds lines by MapLineId and tracks edited lines
 * through IsDirty, as Maps does.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace MineTracker.Silverlight.Model
{
    public class MapLine : IComparable
    {
        private int _MapLineId = -1; public int MapLineId { get { return _MapLineId; } set { _MapLineId = value; } }
        /// <summary>
        /// Each MapLine gets its own new Map, so two new lines never share one.
        /// </summary>
        private Map _MapObj = new Map();
        private string _Name; public string Name { get { return _Name; } set { _Name = value; } }
        private List<string> _Points = new List<string>(); public List<string> Points { get { return _Points; } set { _Points = value; } }
        private string _LastModifiedUID; public string LastModifiedUID { get { return _LastModifiedUID; } set { _LastModifiedUID = value; } }
        private DateTime? _LastModifiedDate; public DateTime? LastModifiedDate { get { return _LastModifiedDate; } set { _LastModifiedDate = value; } }
        private bool _Enabled; public bool Enabled { get { return _Enabled; } set { _Enabled = value; } }

        /// <summary>
        /// As with Map, IsDirty is not copied by Copy, so a copy starts clean.
        /// </summary>
        private bool _IsDirty = false; public bool IsDirty { get { return _IsDirty; } set { _IsDirty = value; } }

        public MapLine()
        {
        }

        public MapLine(MapLine item)
            : this()
        {
            Copy(item);
        }

        public void Copy(MapLine item)
        {
            MapLineId = item.MapLineId;
            // The map and the points are copied, so editing a copy leaves the source as it is.
            MapObj = new Map(item.MapObj);
            Name = item.Name;
            // A null Points list stays null in the copy.
            Points = (item.Points == null ? null : new List<string>(item.Points));
            LastModifiedUID = item.LastModifiedUID;
            LastModifiedDate = item.LastModifiedDate;
            Enabled = item.Enabled;
        }

        /// <summary>
        /// Reads and writes through MapObj, so setting MapId changes the Map object this line
        /// holds. After MapObj = null, the getter returns -1, the ID of the new Map put in its
        /// place.
        /// </summary>
        public int MapId { get { return this.MapObj.MapId; } set { this.MapObj.MapId = value; } }
        
        public Map MapObj
        {
            get { return _MapObj; }
            // Null is replaced by a new Map, so MapObj and MapId never hit a null reference.
            set { _MapObj = (value == null ? new Map() : value); }
        }

        public string ValueMember { get { return "MapLineId"; } }
        public string DisplayMember { get { return "Name"; } }

        int IComparable.CompareTo(object obj)
        {
            if (obj is MapLine)
            {
                MapLine er = (MapLine)obj;
                // Orders by MapLineId, numerically.
                return this.MapLineId.CompareTo(er.MapLineId);
            }
            else
                throw new ArgumentException("Object is not a MapLine");
        }
    }

    public class MapLines : List<MapLine>
    {
        public MapLines()
        {
        }

        public MapLines(MapLines list)
            : this()
        {
            Copy(list);
        }

        public void Copy(MapLines list)
        {
            this.Clear();
            // Copy makes new MapLine objects, each with its own Points list; Fill shares whole
            // instances. A null list leaves this list empty.
            if (list != null) foreach (MapLine Entry in list) this.Add(new MapLine(Entry));
        }

        public void Fill(MapLines list)
        {
            this.Clear();
            if (list != null) foreach (MapLine Entry in list) this.Add(Entry);
        }

        public MapLine FindByID(int id)
        {
            foreach (MapLine Entry in this) if (Entry.MapLineId == id) return Entry;
            return null;
        }

        public MapLines GetDirty()
        {
            MapLines result = new MapLines();
            foreach (MapLine Entry in this) if (Entry.IsDirty) result.Add(Entry);
            return result;
        }

        public void SetDirty(bool dirty)
        {
            foreach (MapLine Entry in this) Entry.IsDirty = dirty;
        }
    }
}
