/*
 * Models a map record with edit flags, plus a list of maps. Map copies its data through Copy or
 * the copy constructor, and orders by MapId when sorted. Maps offers Copy, Fill and FindByID like
 * the other model lists. It also has GetDirty and SetDirty, which read and set the IsDirty flag on
 * its entries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace MineTracker.Silverlight.Model
{
    public class Map : IComparable
    {
        /// <summary>
        /// MapId starts at -1 and MapDate at the default DateTime until a value is set.
        /// </summary>
        private int _MapId = -1;
        private string _MapLocation;
        private DateTime _MapDate = new DateTime();
        private string _LastModifiedUID;
        private DateTime? _LastModifiedDate;
        private bool _Enabled;

        /// <summary>
        /// IsDirty starts false and is not copied by Copy, so a copy of a dirty map is clean.
        /// </summary>
        private bool _IsDirty = false;

        public Map()
        {
        }

        public Map(Map item)
            : this()
        {
            Copy(item);
        }

        public void Copy(Map item)
        {
            MapId = item.MapId;
            MapLocation = item.MapLocation;
            MapDate = item.MapDate;

            LastModifiedUID = item.LastModifiedUID;
            LastModifiedDate = item.LastModifiedDate;
            Enabled = item.Enabled;
        }

        public int MapId
        {
            get { return _MapId; }
            set { _MapId = value; }
        }

        public string MapLocation
        {
            get { return _MapLocation; }
            set { _MapLocation = value; }
        }

        public DateTime MapDate
        {
            get { return _MapDate; }
            set { _MapDate = value; }
        }

        public string LastModifiedUID
        {
            get { return _LastModifiedUID; }
            set { _LastModifiedUID = value; }
        }

        public DateTime? LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        public bool IsDirty
        {
            get { return _IsDirty; }
            set { _IsDirty = value; }
        }

        public string ValueMember { get { return "MapId"; } }
        public string DisplayMember { get { return "MapLocation"; } }

        int IComparable.CompareTo(object obj)
        {
            if (obj is Map)
            {
                Map er = (Map)obj;
                // Compares MapId numerically, e.g. 2 sorts before 10.
                return this.MapId.CompareTo(er.MapId);
            }
            else
                throw new ArgumentException("Object is not a Map");
        }
    }

    public class Maps : List<Map>
    {
        public Maps()
        {
        }

        public Maps(Maps list)
            : this()
        {
            Copy(list);
        }

        public void Copy(Maps list)
        {
            this.Clear();
            // Copy makes new Map objects, while Fill below adds the same instances.
            if (list != null) foreach (Map Entry in list) this.Add(new Map(Entry));
        }

        public void Fill(Maps list)
        {
            this.Clear();
            if (list != null) foreach (Map Entry in list) this.Add(Entry);
        }

        public Map FindByID(int id)
        {
            foreach (Map Entry in this) if (Entry.MapId == id) return Entry;
            return null;
        }

        public Maps GetDirty()
        {
            // Returns a new Maps holding the same Map objects, not copies. With maps 1, 2 and 3
            // where only 2 is dirty, the result holds just map 2.
            Maps result = new Maps();
            foreach (Map Entry in this) if (Entry.IsDirty) result.Add(Entry);
            return result;
        }

        public void SetDirty(bool dirty)
        {
            // Sets the flag on every entry. For example, SetDirty(false) makes a following
            // GetDirty return an empty list.
            foreach (Map Entry in this) Entry.IsDirty = dirty;
        }
    }
}
