// Stand-in for Excel's COM interop (Microsoft.Office.Interop.Excel): Excel is a host program that cannot run here.
// Plain: an Application holds workbooks in memory; a workbook has one worksheet of cell values; SaveAs writes that
// worksheet as CSV to the path given (whatever its extension or the file format asked for) and Workbooks.Open reads
// such a CSV file back, so rows can be appended to it.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    public enum XlPlatform
    {
        xlWindows = 2
    }

    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3
    }

    /// <summary>Gives the Application property (a member cannot bear its own class's name).</summary>
    public abstract class _Application
    {
        public Application Application
        {
            get { return (Application)this; }
        }
    }

    public class Application : _Application
    {
        private readonly Workbooks _workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return this._workbooks; }
        }

        /// <summary>Kept only: there is no window.</summary>
        public bool Visible { get; set; }

        /// <summary>Kept only: there are no prompts.</summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>Ends the application; unsaved workbooks are dropped.</summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>A new workbook with one empty worksheet.</summary>
        public Workbook Add([Optional] object Template)
        {
            return new Workbook("Sheet1");
        }

        /// <summary>Opens a CSV file saved by SaveAs; the other arguments are ignored.</summary>
        public Workbook Open(string Filename, [Optional] object UpdateLinks, [Optional] object ReadOnly, [Optional] object Format,
            [Optional] object Password, [Optional] object WriteResPassword, [Optional] object IgnoreReadOnlyRecommended,
            [Optional] object Origin, [Optional] object Delimiter, [Optional] object Editable, [Optional] object Notify,
            [Optional] object Converter, [Optional] object AddToMru, [Optional] object Local, [Optional] object CorruptLoad)
        {
            Workbook workbook = new Workbook(Path.GetFileNameWithoutExtension(Filename));
            CsvFile.Read(Filename, workbook.Worksheets[1]);
            return workbook;
        }
    }

    public interface _Workbook
    {
        Worksheet ActiveSheet { get; }

        Charts Charts { get; }

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly Sheets _worksheets;
        private readonly Charts _charts = new Charts();

        internal Workbook(string sheetName)
        {
            this._worksheets = new Sheets(new Worksheet(this, sheetName));
        }

        public Sheets Worksheets
        {
            get { return this._worksheets; }
        }

        public Worksheet ActiveSheet
        {
            get { return this._worksheets[1]; }
        }

        public Charts Charts
        {
            get { return this._charts; }
        }

        /// <summary>Writes the worksheet as CSV to <paramref name="Filename"/>; the other arguments are ignored.</summary>
        public void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password,
            [Optional] object WriteResPassword, [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup,
            [Optional] XlSaveAsAccessMode AccessMode, [Optional] object ConflictResolution,
            [Optional] object AddToMru, [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local)
        {
            CsvFile.Write((string)Filename, this.ActiveSheet);
        }

        /// <summary>Closes the workbook without saving it.</summary>
        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet[] _sheets;

        internal Sheets(params Worksheet[] sheets)
        {
            this._sheets = sheets;
        }

        /// <summary>A worksheet by its number, from 1, or by its name.</summary>
        public Worksheet this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name != null)
                {
                    Worksheet named = Array.Find(this._sheets, s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (named == null)
                    {
                        throw new ArgumentException("No worksheet is named " + name);
                    }
                    return named;
                }
                return this._sheets[Convert.ToInt32(Index) - 1];
            }
        }
    }
}
