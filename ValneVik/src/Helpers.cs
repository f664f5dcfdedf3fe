using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace ValneVik
{
    class Helpers
    {
        /// <summary>
        /// Sets the property of a Control to the resource value from a ResourceManager
        /// if a match is found for the Control.
        /// </summary>
        /// <param name="control">The control to change the property of</param>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="resources">The ResourceManager</param>
        /// <param name="cultureInfo">The current CultureInfo</param>
        public static void SetProperty(Control control, string propertyName, ResourceManager resources, CultureInfo cultureInfo)
        {
            // Only an ambiguous property match is caught. A failed type conversion or resource
            // lookup goes on to the caller.
            try
            {
                PropertyInfo propertyInfo = control.GetType().GetProperty(propertyName);
                if (propertyInfo != null)
                {
                    string controlName = control.Name;

                    // For the form itself, resources are on format $this.PropertyName
                    if (control is Form)
                    {
                        controlName = "$this";
                    }

                    // Resource keys follow the designer scheme "ControlName.Property", for example
                    // "okButton.Text". The form itself uses "$this.Text".
                    object obj = resources.GetObject(controlName + "." + propertyName, cultureInfo);
                    if (obj != null)
                    {
                        propertyInfo.SetValue(control, Convert.ChangeType(obj, propertyInfo.PropertyType), null);
                    }
                }
            }
            catch(System.Reflection.AmbiguousMatchException ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the culture to the Fields of the control
        /// </summary>
        /// <param name="control"></param>
        /// <param name="culture"></param>
        public static void ApplyCulture(System.ComponentModel.Component control, System.Globalization.CultureInfo culture)
        {
            // This changes the UI culture of the calling thread for good, not just for this
            // method, so later resource lookups on that thread also use it.
            Thread.CurrentThread.CurrentUICulture = culture;
            ComponentResourceManager resources = new ComponentResourceManager(control.GetType());

            // Only private instance fields declared on the control's own type are walked.
            // Components held by base classes or public fields are not relocalized.
            FieldInfo[] fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].FieldType.IsSubclassOf(typeof(Component)))
                {
                    try
                    {
                        // A failure on one component is ignored so the rest are still localized.
                        resources.ApplyResources(fields[i].GetValue(control), fields[i].Name);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }


        public enum TypeOfRange
        {
            Over,
            Under,
        }

        /// <summary>
        /// Moves along the line through points[0] and points[1] to the point whose Y differs from
        /// points[0].Y by range percent of |points[0].Y|. For example, with Y0=100, Y1=50 and
        /// range=10, yValue=110. Over and Under give the same result.
        /// </summary>
        public static PointF CalculatePointsForRange(PointF[] points, float range, TypeOfRange rangeType)
        {
            // Equal Y values make the slope zero and the X formula would divide by zero, so
            // points[0] is returned unchanged. Equal X values yield an infinite slope and still
            // divide.
            if (points[0].Y == points[1].Y)
                return points[0];
            float percentageConverter = (float)Convert.ToDouble(0.01);
            double yValue = double.MinValue;
            int factor = -1;
            if (rangeType == TypeOfRange.Over)
            {
                // Factor is +1 when the line falls from point 0 to point 1, so the offset moves
                // away from point 1. Otherwise it moves toward it.
                if (points[0].Y >= points[1].Y)
                    factor = 1;
                yValue = points[0].Y + factor * Math.Abs(points[0].Y) * percentageConverter * Convert.ToDouble(range);
            }
            else if (rangeType == TypeOfRange.Under)
            {
                if (points[0].Y >= points[1].Y)
                    factor = 1;
                yValue = points[0].Y + factor * Math.Abs(points[0].Y) * percentageConverter * Convert.ToDouble(range);
            }
            // Calculate X-Coord - Line equation used:y=mx+c
            // "m" can be derived using 2 Points lying on the straight line , here m is (y2-y1)/(x2-x1)
            // and "c" is just a constant thus substitute any point on the line to get "c"
            float xValue = (float)(((yValue - points[1].Y) / ((points[0].Y - points[1].Y) / (points[0].X - points[1].X))) + points[1].X);

            return new PointF(xValue, (float)yValue);
        }
    }
    /// <summary>
    /// The constructor prints straight away. Each rendered EMF page lives in its own MemoryStream
    /// until Dispose closes them.
    /// </summary>
    class PrintHelper : IDisposable
    {
        private int _currentPageIndex;
        private IList<Stream> _streams;

        public PrintHelper(LocalReport lRpt)
        {
            Export(lRpt);
            _currentPageIndex = 0;
            Print();
        }

        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            // The report renderer calls this once per page, so the list order is the page order.
            _streams.Add(stream);
            return stream;
        }

        private void Export(LocalReport report)
        {
            string deviceInfo = "<DeviceInfo>" +
                "  <OutputFormat>EMF</OutputFormat>" +
                "  <PageWidth>8.5in</PageWidth>" +
                "  <PageHeight>11in</PageHeight>" +
                "  <MarginTop>0.25in</MarginTop>" +
                "  <MarginLeft>0.25in</MarginLeft>" +
                "  <MarginRight>0.25in</MarginRight>" +
                "  <MarginBottom>0.25in</MarginBottom>" +
                "</DeviceInfo>";

            _streams = new List<Stream>();
            Warning[] warnings;
            // Rendering as EMF is what lets each page stream later be read as a Metafile.
            report.Render("Image", deviceInfo, CreateStream, out warnings);

            foreach (Stream stream in _streams)
            {
                // Streams are rewound because the renderer leaves them at the end, and Metafile
                // reads from the current position.
                stream.Position = 0;
            }
        }

        private void Print()
        {
            // A report that produced no pages sends no print job.
            if (_streams == null || _streams.Count == 0)
            {
                return;
            }
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrintPage += PrintPage;
            printDoc.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Metafiles created here are not disposed. Each print call handles exactly one page
            // and advances the index.
            Metafile pageImage = new Metafile(_streams[_currentPageIndex]);
            ev.Graphics.DrawImage(pageImage, ev.PageBounds);
            _currentPageIndex++;
            ev.HasMorePages = (_currentPageIndex < _streams.Count);
        }

        public void Dispose()
        {
            if (_streams != null)
            {
                foreach (Stream stream in _streams)
                {
                    stream.Close();
                }
                _streams = null;
            }
        }
    }


    internal class XmlFileHelper
    {
        #region Methods (6)
        internal enum SaveMode { SnapShot, Continuous };

        /// <summary>
        /// The overloads forward to the full SaveValues with an empty valueType, no identifiers and
        /// isIndependant false where these are not given.
        /// </summary>
        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, List<string> valueIdentifier, InputReadingFrame readingFrame)
        {
            SaveValues(saveMode, values, fileName, string.Empty, valueIdentifier, false, readingFrame);
        }

        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, List<string> valueIdentifier, bool isIndependant, InputReadingFrame readingFrame)
        {
            SaveValues(saveMode, values, fileName, string.Empty, valueIdentifier, isIndependant, readingFrame);
        }

        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, InputReadingFrame readingFrame)
        {
            SaveValues(saveMode, values, fileName, string.Empty, null, false, readingFrame);
        }

        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, string valueType, InputReadingFrame readingFrame)
        {
            SaveValues(saveMode, values, fileName, valueType, null, false, readingFrame);
        }

        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, string valueType, List<string> valueIdentifier, InputReadingFrame readingFrame)
        {
            SaveValues(saveMode, values, fileName, valueType, valueIdentifier, false, readingFrame);
        }

        internal static void SaveValues<T>(SaveMode saveMode, List<T> values, string fileName, string valueType, List<string> valueIdentifier, bool isIndependant, InputReadingFrame readingFrame)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                char[] delimitter = new char[] { '.', '(', ' ' };
                // The root element name is the file name up to the first '.', '(' or space. A name
                // with none of these makes IndexOfAny return -1 and Substring throws, and the
                // message box below reports it.
                string fileStart = fileName.Substring(0, fileName.IndexOfAny(delimitter));
                // A new file gets an empty root element so Load and SelectSingleNode have
                // something to append to.
                if (!File.Exists(fileName))
                {
                    XmlWriter writer = XmlWriter.Create(fileName);
                    writer.WriteStartDocument();
                    writer.WriteStartElement(fileStart);
                    writer.Close();
                }
                doc.Load(fileName);

                XmlNode root = doc.SelectSingleNode(fileStart);

                XmlNode nodeValues = doc.CreateNode(XmlNodeType.Element, "values", null);
                XmlAttribute attribute = doc.CreateAttribute(null, "timeStamp", null);
                attribute.Value = DateTime.Now.ToString();
                nodeValues.Attributes.Append(attribute);

                // valueType must not be null, because Equals is called on it. The overloads pass
                // an empty string, not null.
                if (!valueType.Equals(string.Empty))
                {
                    attribute = doc.CreateAttribute(null, "valueType", null);
                    attribute.Value = valueType;
                    nodeValues.Attributes.Append(attribute);
                }

                attribute = doc.CreateAttribute(null, "saveMode", null);
                attribute.Value = saveMode.ToString();
                nodeValues.Attributes.Append(attribute);

                int valueIdentifierIndex = 0;
                foreach (T value in values)
                {
                    XmlNode nodeValue = doc.CreateNode(XmlNodeType.Element, "value", null);
                    nodeValue.InnerText = value.ToString();
                    // When identifiers are given there must be at least as many as values, or
                    // indexing runs past the end. The index still advances for skipped values.
                    if (valueIdentifier != null && valueIdentifier.Count > 0)
                    {
                        attribute = doc.CreateAttribute(null, "name", null);
                        attribute.Value = valueIdentifier[valueIdentifierIndex++];
                        // For EnergyOut, values named with "OUTPUT" are dropped.
                        if (readingFrame == InputReadingFrame.EnergyOut && attribute.Value.ToUpper().Contains("OUTPUT"))
                            continue;
                        nodeValue.Attributes.Append(attribute);
                    }

                    // In independent mode, only the CurrentL1, L2 and L3 values are kept. Without
                    // identifiers, attribute still holds the saveMode attribute, so every value is
                    // dropped.
                    if (isIndependant)
                    {
                        if (!(attribute.Value.ToUpper() == IndependentDisplayType.CurrentL1.ToString().ToUpper()
                                   || attribute.Value.ToUpper() == IndependentDisplayType.CurrentL2.ToString().ToUpper()
                                   || attribute.Value.ToUpper() == IndependentDisplayType.CurrentL3.ToString().ToUpper()))
                            continue;
                    }

                    nodeValues.AppendChild(nodeValue);
                }
                root.AppendChild(nodeValues);
                // The whole document is rewritten on each call. Every call appends one more values
                // element, with its time in the local date format.
                StreamWriter writer2 = File.CreateText(fileName);
                try
                {
                    doc.Save(writer2);
                }
                finally
                {
                    writer2.Close();
                }
            }
            catch (Exception ex)
            {
                // Every failure, not only a locked file, is shown as the file-in-use message, and
                // nothing is thrown on to the caller.
                MessageBox.Show(Properties.Resources.FileInUseErrorMessage + " " + ex.Message);
            }
        }
        #endregion Methods
    }

    public class StyleHelper
    {
        /// <summary>
        /// turn the flicker off in a control. set the style  AllPaintingInWmPaint |OptimizedDoubleBuffer to true
        /// </summary>
        /// <param name="ctrl">Control</param>
        public static void DisableFlicker(Control ctrl)
        {
            // SetStyle is protected, so reflection is the only way to call it from outside the
            // control.
            MethodInfo style = ctrl.GetType().GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
            if (style != null)
                style.Invoke(ctrl, new object[] { ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
        }


        /// <summary>
        /// For Enabling double buffering for the given control on customer request
        /// </summary>
        /// <param name="control">the control to double buffer</param> 
        public static void SetDoubleBuffered(System.Windows.Forms.Control control)
        {
            // set instance non-public property with name "DoubleBuffered" to true
            typeof(System.Windows.Forms.Control).InvokeMember("DoubleBuffered",
                BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                null, control, new object[] { true });
        }

    }

    /// <summary>
    /// Helper class for formatting a number and a unit string from SI(OHM, VOLT, W...) to prefixed SI. Also RemoveTrailingZeroes helps to beautify the output
    /// when using this to print values.
    /// </summary>
    public class PrintFormattedValue
    {
        #region Instance Variables
        private string _formattedValue;
        private string _unit = "";

        private string _prefix = "";
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// Convert number to string using units of size depending on size of number.
        /// Also removes trailing zeroes to beautify the output
        /// </summary>
        /// <param name="value">Numeric value to be formated according to size relative to unit.</param>
        /// <param name="inUnit">Base unit in SI format, no prefix even if met/kilometer</param>
        public PrintFormattedValue(float value, string inUnit)
        {
            // An empty unit skips prefixing, so Prefix stays empty and the raw value text is
            // shown.
            if (inUnit != "")
            {
                _formattedValue = FormatNumberAndUnitFromSI(value, inUnit);
                _unit = inUnit;
            }
            else
            {
                _formattedValue = value.ToString();
                _unit = string.Empty;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Getter and setter for Unit.
        /// Example: "Wh"
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        ///Getter and setter for FormattedValue.
        ///Example: "56.10". Can be any string but is likely to be continous string floats since unit is stored in its own Property.
        /// </summary>
        public string FormattedValue
        {
            get { return _formattedValue; }
            set { _formattedValue = value; }
        }

        /// <summary>
        /// Getter and setter for PreFix.
        /// Example: "k".
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get formated numeric value.
        /// Converts to SI unit prefixes as the value grows larger or smaller and removes unneccesary zeroes
        /// </summary>
        /// <param name="value">47000</param>
        /// <param name="inUnit">"Ohms"</param>
        /// <returns>"47"</returns>
        public string FormatNumberAndUnitFromSI(float value, string inUnit)
        {
            int decimals = 0;

            // Any value below 1, including 0, gets the milli prefix. For example, 0.25 becomes 250
            // m. There is no step below milli, so 0.0001 shows as 0.1 m.
            if (Math.Abs(value) < 1)
            {
                value *= 1000f;
                this.Prefix = "m";
            }
            else if (Math.Abs(value) >= 1 && Math.Abs(value) < 1000)
            { }
            else if (Math.Abs(value) >= 1000 && Math.Abs(value) < 1000000)
            {
                value /= 1000f;
                this.Prefix = "k";
            }
            else if (Math.Abs(value) >= 1000000 && Math.Abs(value) < 1000000000)
            {
                value /= 1000000f;
                this.Prefix = "M";
            }
            else if (Math.Abs(value) >= 1000000000 && Math.Abs(value) < 1000000000000)
            {
                value /= 1000000000f;
                this.Prefix = "G";
            }
            else if (Math.Abs(value) >= 1000000000000)
            {
                value /= 1000000000000f;
                this.Prefix = "T";
            }

            if (Math.Abs(value) < 10f)
                decimals = 4;

            // This replaces the decimals set just above. Values from 999 up to 1000 fall through
            // with 0 decimals. Example: 47000 Ohms becomes 47 with prefix "k" and 2 decimals,
            // "47.00", which trims to "47".
            if (Math.Abs(value) < 10f)
                decimals = 3;
            else if (Math.Abs(value) >= 10 && Math.Abs(value) < 100)
                decimals = 2;
            else if (Math.Abs(value) >= 100 && Math.Abs(value) < 999)
                decimals = 1;
            else if (Math.Abs(value) >= 1000)
                decimals = 0;


            // The format uses the current culture, so the decimal mark may be ',' or '.'.
            // RemoveTrailingZeroes handles both.
            return RemoveTrailingZeroes(value.ToString(string.Format("F{0}", decimals.ToString())));
        }

        /// <summary>
        /// Remove redundant 0:s in decimal part and also trailing "." in end of string
        /// </summary>
        /// <param name="s">34,56</param>
        /// <returns>"34,56"</returns>
        public static string RemoveTrailingZeroes(string s)
        {
            char[] periodChars = new char[] { ',', '.' };

            // The input must not be empty, or indexing throws. A string with no zero at the end
            // only loses a dangling separator.
            if (s[s.Length - 1] != '0')
            {
                return s.TrimEnd('.').TrimEnd(',');
            }
            else
            {
                // Do the helper recursion to get rid of all zeroes that make the string useless

                if (s.LastIndexOfAny(periodChars) > 0)
                {
                    s = s.Remove(s.Length - 1, 1);
                    return RemoveTrailingZeroes(s);
                }
            }

            return s;
        }

        /// <summary>
        /// Concatenates all the strings together to get proper output string of result
        /// </summary>
        public override string ToString()
        {
            // The prefix comes from FormatNumberAndUnitFromSI. It stays empty for values from 1 to
            // below 1000, or when no unit was given.
            return string.Format("{0}{1}{2}", this.FormattedValue, this.Prefix, this.Unit);
        }

        #endregion
    }

}
