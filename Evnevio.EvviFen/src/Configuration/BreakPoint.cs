/*
 * Holds one X/Y breakpoint as a pair of floats that serializes to XML and converts to and from
 * System.Drawing points, one at a time or as whole lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.Drawing;

namespace Evnevio.EvviFen.Configuration
{
    [Serializable()]
    [XmlInclude(typeof(PointF))]
    [XmlRoot()]
    public class BreakPoint
    {
        #region Campos

        private float _x;

        [XmlElement()]
        public float X
        {
            get { return _x; }
            set { _x = value; }
        }

        private float _y;

        [XmlElement()]
        public float Y
        {
            get { return _y; }
            set { _y = value; }
        }

        #endregion

        #region Construtores

        public BreakPoint() { }

        public BreakPoint(float x, float y)
        {
            _x = x;
            _y = y;
        }

        #endregion

        #region Algorítmos

        /// <summary>
        /// Comparador para identificar se varios pontos respeitam uma ordenação entre as escalas.
        /// </summary>
        public static int Sorter(BreakPoint bp1, BreakPoint bp2)
        {
            // Orders by X alone, so it can be passed to List.Sort. Points with equal X compare as
            // 0 whatever their Y.
            return bp1.X.CompareTo(bp2.X);
        }

        public PointF ToPointF()
        {
            return ToPointF(this);
        }

        public static PointF ToPointF(BreakPoint bp)
        {   
            return new PointF(bp.X, bp.Y);
        }

        public Point ToPoint()
        {
            // Convert.ToInt32 rounds to the nearest integer with ties going to even, so 2.5
            // becomes 2 and 3.5 becomes 4.
            return new Point(Convert.ToInt32(X), Convert.ToInt32(Y));
        }

        /// <summary>
        /// These implicit conversions let ToPointFList and ToBreakPointList add values of the other
        /// type directly. Converting a null BreakPoint throws, since its X is read.
        /// </summary>
        public static implicit operator PointF(BreakPoint bp)
        {
            return new PointF(bp.X, bp.Y);
        }

        public static implicit operator BreakPoint(PointF point)
        {
            return new BreakPoint(point.X, point.Y);
        }

        public static List<PointF> ToPointFList(List<BreakPoint> breakPointList)
        {
            List<PointF> list = new List<PointF>();

            foreach (BreakPoint bp in breakPointList)
                list.Add(bp);

            return list;
        }

        public static List<BreakPoint> ToBreakPointList(List<PointF> pointList)
        {
            List<BreakPoint> list = new List<BreakPoint>();

            foreach (PointF point in pointList)
                list.Add(point);

            return list;
        }

        /// <summary>
        /// Returns a new BreakPoint with the same coordinates; later changes to either one do not
        /// affect the other.
        /// </summary>
        public BreakPoint CopyTo()
        {
            return new BreakPoint (_x,_y);
        }

        #endregion
    }
}
