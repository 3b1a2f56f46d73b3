using System;
using System.Collections.Generic;

namespace MineTracker.Silverlight.Model {

    /// <summary>
    /// Tracked personnel location data class.  This class is used
    /// as the DataContext for our Silverlight data binding
    /// </summary>
    public class PersonnelLocation : IComparable {
        private int _MapId;

        /// <summary>
        /// -1 marks a record whose ID has not been set; FindByID(-1) would match it.
        /// </summary>
        private int _PersonnelID = -1;
        private string _JobTitleName;
        private DateTime _TagLocationDate;
        private double _CoordinateX;
        private double _CoordinateY;

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonnelLocation() {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="item">Source object</param>
        public PersonnelLocation(PersonnelLocation item)
            : this() {
            Copy(item);
        }

        /// <summary>
        /// Copies the entire class
        /// </summary>
        /// <param name="item">Source object</param>
        public void Copy(PersonnelLocation item) {
            // Shallow field copy; the fields are values or strings.
            this.MapId = item.MapId;
            this.PersonnelID = item.PersonnelID;
            this.JobTitleName = item.JobTitleName;
            this.TagLocationDate = item.TagLocationDate;
            this.CoordinateX = item.CoordinateX;
            this.CoordinateY = item.CoordinateY;
        }

        public int MapId {
            get { return _MapId; }
            set { _MapId = value; }
        }

        public int PersonnelID {
            get { return _PersonnelID; }
            set { _PersonnelID = value; }
        }

        public string JobTitleName {
            get { return _JobTitleName; }
            set { _JobTitleName = value; }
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

        public string ValueMember {
            get { return "PersonnelID"; }
        }
        public string DisplayMember {
            // The display binding uses the job title, not a person's name.
            get { return "JobTitleName"; }
        }  

        /// <summary>
        /// Orders only by MapId, so records on the same map compare as equal.
        /// </summary>
        int IComparable.CompareTo(object obj) {
            if (obj is PersonnelLocation) {
                PersonnelLocation item = (PersonnelLocation)obj;
                return MapId.CompareTo(item.MapId);
            } else
                throw new ArgumentException("Object is not a PersonnelLocation");
        }

    }  // PersonnelLocation

    /// <summary>
    /// Exportable collection class tied to PersonnelLocation
    /// Strongly type generic List is used.
    /// </summary>
    public class PersonnelLocations : List<PersonnelLocation>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PersonnelLocations()
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="list"></param>
        public PersonnelLocations(PersonnelLocations list)
            : this()
        {
            Copy(list);
        }

        
        /// <summary>
        /// Copy
        /// </summary>
        /// <param name="list"></param>
        public void Copy(PersonnelLocations list)
        {
            // Clears first even when list is null, so Copy(null) leaves an empty list.
            Clear();
            if (list != null)
            {
                foreach (PersonnelLocation PersonnelLocation in list)
                {
                    // Each entry is a new PersonnelLocation, so edits to the source items do not
                    // affect this list.
                    Add(new PersonnelLocation(PersonnelLocation));
                }
            }
        }

        /// <summary>
        /// Copy by referece fill
        /// </summary>
        /// <param name="list"></param>
        public void Fill(PersonnelLocations list)
        {
            // Unlike Copy, the same item objects are shared with the source list.
            Clear();
            if (list != null)
            {
                foreach (PersonnelLocation PersonnelLocation in list)
                {
                    Add(PersonnelLocation);
                }

            }
        }
        /// <summary>
        /// helperfunction to find an item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PersonnelLocation FindByID(int id)
        {
            // Linear scan returning the first match; returns null when no item has the id.
            foreach (PersonnelLocation PersonnelLocation in this)
            {
                if (PersonnelLocation.PersonnelID == id) return PersonnelLocation;
            }  // foreach
            return null;
        }
    }  // PersonnelLocations
}
