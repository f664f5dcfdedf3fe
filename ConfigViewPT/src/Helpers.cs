using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
 
namespace ConfigViewPT
{
    internal class Helpers
    {

        public enum TypeOfRange
        {
            Over,
            Under
        }
        public static void SetProperty(Control control, string propertyName, ResourceManager resources, CultureInfo cultureInfo)
        {
            try
            {
                // GetProperty throws AmbiguousMatchException when the type has more than one
                // property of this name; only that case is logged and skipped, other errors reach
                // the caller.
                PropertyInfo prop = control.GetType().GetProperty(propertyName);
                if (prop != null)
                {
                    string key = control.Name;
                    if (control is Form)
                    {
                        // Designer resources key a form's own properties with "$this" instead of
                        // its name.
                        key = "$this";
                    }

                    object val = resources.GetObject(key + "." + propertyName, cultureInfo);
                    if (val != null)
                    {
                        prop.SetValue(control, Convert.ChangeType(val, prop.PropertyType), null);
                    }
                }
            }
           catch (AmbiguousMatchException e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public static void ApplyCulture(Component control, CultureInfo culture)
        {
            // Change the UI culture of the calling thread so that the ResourceManager will be able to find the corrrect resource file to extract the translated string from. 
            Thread.CurrentThread.CurrentUICulture = culture;

            // Gets the ResourceManager which contains all the UI culture string associated with the component container.
            ComponentResourceManager res = new ComponentResourceManager(control.GetType());

            // Get the name of all the fields of type Control in the control.
            FieldInfo[] fieldInfos = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            // Only non-public fields declared on the runtime type itself are visited; fields typed
            // exactly as Component fail IsSubclassOf and are skipped.
            for (int i = 0; i < fieldInfos.Length; i++)
            {
                // Check if the field is derived from Component.
                if (fieldInfos[i].FieldType.IsSubclassOf(typeof(Component)))
                {
                    try
                    {
                        // The field may not be set.
                        res.ApplyResources(fieldInfos[i].GetValue(control), fieldInfos[i].Name);
                    }
                    catch (Exception)
                    {
                        // Do nothing, simple means that the field is null.
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the point for a Range based on the last two points
        /// </summary>
        /// <param name="points">Last two hydrogram points</param>
        /// <param name="range">Percentage of range over or under</param>
        public static PointF CalculatePointsForRange(PointF[] points, float range, TypeOfRange rangeType)
        {

            // Equal Y values give a zero slope that the final X divides by, so the last point is
            // returned instead. points needs at least two entries.
            if(points[0].Y == points[1].Y)
                return points[0];
        
            // Turns the percentage in range into a fraction.
            float percentOfRange = Convert.ToSingle(0.01); 


            double mDb = double.MinValue; 
           
            int signKoef = -1;


            if(rangeType == TypeOfRange.Over)
            {
                // The target moves the way the curve is heading: above the last point when rising
                // or flat, below when falling.
                if (points[0].Y >= points[1].Y)
                {
                    signKoef = 1;
                }
   
                mDb = points[0].Y + signKoef * Math.Abs(points[0].Y) * percentOfRange * Convert.ToDouble(range);
            }
            else if(rangeType == TypeOfRange.Under)
            {
                if (points[0].Y >= points[1].Y)
                {
                    signKoef = 1;
                }

                mDb = points[0].Y + signKoef * Math.Abs(points[0].Y) * percentOfRange * Convert.ToDouble(range);

            }

            // Solves the line through both points for Y = mDb. Example: (10,110) and (8,100) with
            // range 10 give mDb 121, slope 5, X = (121-100)/5 + 8 = 12.2.
            return new PointF((float)((mDb - points[1].Y) / ((points[0].Y - points[1].Y) / (points[0].X - points[1].X)) + points[1].X), (float)mDb);
        
        }
    }
}
