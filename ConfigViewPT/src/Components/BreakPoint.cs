/*
 * Holds one X/Y float coordinate whose public properties XML serialization reads and writes, and
 * converts it to and from System.Drawing points. Implicit conversions both ways let the list
 * helpers copy whole lists element by element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace ConfigViewPT.Components {
    /// <summary>
    /// Stores the break point values.
    /// </summary>
    [Serializable, XmlRoot, XmlInclude( typeof ( PointF ))]
    public class BreakPoint {
        private float _x;
        private float _y;

        [XmlElement]
        public float X {
            get {
                return _x;
            }

            set {
                _x = value;
            }
        }

        [XmlElement]
        public float Y {
            get {
                return _y;
            }

            set {
                _y = value;
            }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before setting X
        /// and Y.
        /// </summary>
        public BreakPoint() {
        }

        public BreakPoint( float x, float y ) {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Compares X only, so points with equal X count as equal whatever their Y.
        /// </summary>
        public static int Sorter( BreakPoint bp1 , BreakPoint bp2 ) {
            return bp1.X.CompareTo( bp2.X );
        }

        public PointF ToPointF() {
            return ToPointF( this );
        }

        public static PointF ToPointF( BreakPoint bp ) {
            return new PointF( bp.X, bp.Y );
        }

        public Point ToPoint() {
            // Convert.ToInt32 rounds to nearest with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            return new Point( Convert.ToInt32( X ), Convert.ToInt32( Y ));
        }

        public static implicit operator PointF( BreakPoint bp ) {
            return new PointF( bp.X, bp.Y );
        }

        public static implicit operator BreakPoint( PointF point ) {
            return new BreakPoint( point.X, point.Y );
        }

        public static List<PointF> ToPointFList( List<BreakPoint> breakPointList ) {
            List<PointF> pointList = new List<PointF>();

            foreach ( BreakPoint bp in breakPointList ) {
                // Each add goes through the implicit conversion and makes a new PointF.
                pointList.Add( bp );
            }

            return pointList;
        }

        public static List<BreakPoint> ToBreakPointList( List<PointF> pointList ) {
            List<BreakPoint> breakPointList = new List<BreakPoint>();

            foreach ( PointF point in pointList ) {
                breakPointList.Add( point );
            }

            return breakPointList;
        }

        /// <summary>
        /// The new instance shares no state, so changing it leaves this one unchanged.
        /// </summary>
        public BreakPoint CopyTo() {
            return new BreakPoint( this._x, this._y );
        }
    }
}
