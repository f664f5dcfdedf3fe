// Stand-in for the report classes of Microsoft.Reporting.WinForms (Report, LocalReport, ReportParameter, Warning,
// CreateStreamCallback): the report renderer cannot be had here. Plain: a report keeps the parameters it is given and
// renders them as text (one line per parameter); the .rdlc definition is only looked for, not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>A message of the renderer; the plain renderer gives none.</summary>
    public sealed class Warning
    {
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
            : this(name, new string[] { value })
        {
        }

        public ReportParameter(string name, string[] values)
        {
            this.Name = name;
            this.Values = new List<string>(values ?? new string[0]);
        }

        public string Name { get; private set; }

        public IList<string> Values { get; private set; }
    }

    public abstract class Report
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        /// <summary>Raised when the parameters or the definition change, so a viewer showing the report redraws.</summary>
        internal event EventHandler Changed;

        /// <summary>A parameter set again replaces the earlier values of that name.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                int index = this._parameters.FindIndex(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    this._parameters[index] = parameter;
                }
                else
                {
                    this._parameters.Add(parameter);
                }
            }
            this.OnChanged();
        }

        internal IList<ReportParameter> Parameters
        {
            get { return this._parameters; }
        }

        internal void OnChanged()
        {
            EventHandler changed = this.Changed;
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }
    }

    public class LocalReport : Report
    {
        private string _reportPath;

        public string ReportPath
        {
            get { return this._reportPath; }
            set
            {
                this._reportPath = value;
                this.OnChanged();
            }
        }

        public bool EnableExternalImages { get; set; }

        /// <summary>No report expression runs in the plain renderer, so there is nothing to move into a sandbox.</summary>
        public void ExecuteReportInSandboxAppDomain()
        {
        }

        /// <summary>Looks for the definition again and redraws a viewer showing the report.</summary>
        public void Refresh()
        {
            this.OnChanged();
        }

        /// <summary>
        /// Renders the report as one page of UTF-8 text (whatever format is asked for) into one stream taken from
        /// <paramref name="createStream"/>. Throws when the report definition is not set or not found.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            if (string.IsNullOrEmpty(this._reportPath) || !File.Exists(this._reportPath))
            {
                throw new FileNotFoundException("The report definition was not found.", this._reportPath);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(this.ToText());
            Stream stream = createStream(this.ReportName, "txt", Encoding.UTF8, "text/plain", false);
            stream.Write(bytes, 0, bytes.Length);
            warnings = new Warning[0];
        }

        internal string ReportName
        {
            get { return string.IsNullOrEmpty(this._reportPath) ? string.Empty : Path.GetFileNameWithoutExtension(this._reportPath.Replace('\\', '/')); }
        }

        /// <summary>The report as text: its name, then each parameter with its values.</summary>
        internal string ToText()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(this.ReportName);
            if (string.IsNullOrEmpty(this._reportPath))
            {
                text.AppendLine("The report definition has not been specified.");
            }
            else if (!File.Exists(this._reportPath))
            {
                text.AppendLine("The report definition was not found: " + this._reportPath);
            }
            text.AppendLine();
            foreach (ReportParameter parameter in this.Parameters)
            {
                text.AppendLine(parameter.Name + ": " + string.Join(" | ", parameter.Values));
            }
            return text.ToString();
        }
    }
}
