/*
 * Plain data holders for a named polyline on a map, with an ID, a map ID, a name and its points
 * kept as strings. A second class wraps a list of such polylines. Nothing here parses the point
 * strings or checks the IDs.
 */
using System;
using System.Collections.Generic;

namespace MineTracker.Model
{

    public class PolyLine
    {
        private int _ID;
        private int _MapID;
        private string _Name;
        private List<String> _Points = new List<String>();

        public PolyLine(int ID, int MapID, string Name, List<String> Points)
        {
            _ID = ID;
            _MapID = MapID;
            _Name = Name;
            // The caller's list is stored by reference, so later changes to it show up in this
            // polyline.
            _Points = Points;
        }

        public PolyLine()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int MapID
        {
            get { return _MapID; }
            set { _MapID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public List<String> Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

    }
    public class PolyLineList
    {

        private List<PolyLine> _PolyLines = new List<PolyLine>();

        public PolyLineList(PolyLineList PolyLines)
        {
            // Shares the source's list rather than copying it, so adding to either object's
            // PolyLines changes both. A null argument throws NullReferenceException.
            _PolyLines = PolyLines.PolyLines;
        }

        public PolyLineList()
        {


        }

        public List<PolyLine> PolyLines
        {
            get { return _PolyLines; }
            set { _PolyLines = value; }
        }
    }
}
