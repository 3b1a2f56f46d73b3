/*
 * Holds simple location records, each with an ID, a type number, a MAC string and X and Y
 * coordinates, plus a list wrapper that starts empty.
 */
using System.Collections.Generic;

namespace MineTracker.Model
{
    public class SimLoc
    {
        // Private Members
        private int _ID;
        private int _Type;
        private string _MAC;
        private double _X;
        private double _Y;
        // Constructor 
        public SimLoc(int ID, int Type, string MAC, double X, double Y)
        {
            // Copies each argument into its field. The parameterless constructor leaves ID, Type,
            // X and Y at 0 and MAC null.
            _ID = ID;
            _Type = Type;
            _MAC = MAC;
            _X = X;
            _Y = Y;
        }

        // Default constructor
        public SimLoc()
        {
        }

        // Public properties
        public int ID { get { return _ID; } set { _ID = value; } }
        public int Type { get { return _Type; } set { _Type = value; } }
        public string MAC { get { return _MAC; } set { _MAC = value; } }
        public double X { get { return _X; } set { _X = value; } }
        public double Y { get { return _Y; } set { _Y = value; } }

    }

    public class SimLocList
    {
        public List<SimLoc> SimLocs { get { return _SimLocs; } set { _SimLocs = value; } }
        /// <summary>
        /// Starts as an empty list, so SimLocs is not null unless a caller sets it to null.
        /// </summary>
        private List<SimLoc> _SimLocs = new List<SimLoc>();
    }
}
