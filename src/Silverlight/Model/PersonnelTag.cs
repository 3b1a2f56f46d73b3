/*
 * Models a person's tag and its last reported position, with the person's name and job title, plus
 * a list of such tags. It follows the same pattern as the asset tags. Copy and the copy
 * constructor work field by field. The list's Copy makes new objects while Fill reuses them,
 * FindByID searches by TagID, and IComparable sorts by MACAddress.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace MineTracker.Silverlight.Model
{
    public class PersonnelTag : IComparable
    {
        private string _MACAddress; public string MACAddress { get { return _MACAddress; } set { _MACAddress = value; } }
        private int _TagID; public int TagID { get { return _TagID; } set { _TagID = value; } }
        private int _MapID; public int MapID { get { return _MapID; } set { _MapID = value; } }
        private int _PersonnelID; public int PersonnelID { get { return _PersonnelID; } set { _PersonnelID = value; } }
        private string _FirstName; public string FirstName { get { return _FirstName; } set { _FirstName = value; } }
        private string _LastName; public string LastName { get { return _LastName; } set { _LastName = value; } }
        private int _JobTitleID; public int JobTitleID { get { return _JobTitleID; } set { _JobTitleID = value; } }
        private string _JobTitleName; public string JobTitleName { get { return _JobTitleName; } set { _JobTitleName = value; } }
        private DateTime _TagLocationDate; public DateTime TagLocationDate { get { return _TagLocationDate; } set { _TagLocationDate = value; } }
        private Double _CoordinateX; public Double CoordinateX { get { return _CoordinateX; } set { _CoordinateX = value; } }
        private Double _CoordinateY; public Double CoordinateY { get { return _CoordinateY; } set { _CoordinateY = value; } }

        public PersonnelTag()
        {
        }

        public PersonnelTag(PersonnelTag item)
            : this()
        {
            // The default constructor runs first, and then Copy sets all eleven fields from item.
            Copy(item);
        }

        public void Copy(PersonnelTag item)
        {
            this.MACAddress = item.MACAddress;
            this.TagID = item.TagID;
            this.MapID = item.MapID;
            this.PersonnelID = item.PersonnelID;
            this.FirstName = item.FirstName;
            this.LastName = item.LastName;
            this.JobTitleID = item.JobTitleID;
            this.JobTitleName = item.JobTitleName;
            this.TagLocationDate = item.TagLocationDate;
            this.CoordinateX = item.CoordinateX;
            this.CoordinateY = item.CoordinateY;
        }

        /// <summary>
        /// These name properties rather than hold values: TagID identifies an entry and MACAddress
        /// labels it.
        /// </summary>
        public string ValueMember { get { return "TagID"; } }
        public string DisplayMember { get { return "MACAddress"; } }

        int IComparable.CompareTo(object obj)
        {
            if (obj is PersonnelTag)
            {
                PersonnelTag er = (PersonnelTag)obj;
                // Orders by MACAddress using string comparison. An argument that is not a
                // PersonnelTag raises ArgumentException.
                return this.MACAddress.CompareTo(er.MACAddress);
            }
            else
                throw new ArgumentException("Object is not an PersonnelTag");
        }
    }

    public class PersonnelTags : List<PersonnelTag>
    {
        public PersonnelTags()
        {
        }

        public PersonnelTags(PersonnelTags list)
            : this()
        {
            Copy(list);
        }

        public void Copy(PersonnelTags list)
        {
            this.Clear();
            // Each entry is copied into a new PersonnelTag, so edits to the result leave the
            // source list's objects untouched. A null list leaves this one empty.
            if (list != null) foreach (PersonnelTag Entry in list) this.Add(new PersonnelTag(Entry));
        }

        public void Fill(PersonnelTags list)
        {
            this.Clear();
            // Unlike Copy, this puts the same PersonnelTag objects in both lists.
            if (list != null) foreach (PersonnelTag Entry in list) this.Add(Entry);
        }

        public PersonnelTag FindByID(int id)
        {
            // Does a linear scan and returns the first TagID match, or null if there is none. For
            // example, FindByID(8) on tags 2 and 5 returns null.
            foreach (PersonnelTag Entry in this) if (Entry.TagID == id) return Entry;
            return null;
        }
    }
}
