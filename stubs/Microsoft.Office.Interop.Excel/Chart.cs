// Stand-in for Excel's chart interop types (Excel cannot run here): a chart holds series of x and y values taken from
// worksheet ranges; a logarithmic trend line added to a series is the least-squares fit y = a·ln(x) + b, and its data
// label reads as Excel writes it, in the current culture: "y = 1.5ln(x) - 0.3", a line feed (char 10), "R² = 0.9876".
// Where no fit exists (fewer than two points, an x of 0 or below, or all x equal) the label is empty.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType
    {
        xlXYScatterSmooth = 72
    }

    public enum XlTrendlineType
    {
        xlLogarithmic = -4133
    }

    public class Charts
    {
        /// <summary>A new chart with no series yet; the arguments are ignored.</summary>
        public Chart Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            return new Chart();
        }
    }

    public interface _Chart
    {
        XlChartType ChartType { get; set; }

        Series SeriesCollection(object Index);
    }

    public class Chart : _Chart
    {
        private readonly List<Series> _series = new List<Series>();

        public XlChartType ChartType { get; set; }

        /// <summary>The series with the given number (from 1); series up to that number are made as needed.</summary>
        public Series SeriesCollection([Optional] object Index)
        {
            int index = Index is System.Reflection.Missing || Index == null ? 1 : Convert.ToInt32(Index);
            while (this._series.Count < index)
            {
                this._series.Add(new Series());
            }
            return this._series[index - 1];
        }
    }

    public class Series
    {
        private readonly Trendlines _trendlines;

        public Series()
        {
            this._trendlines = new Trendlines(this);
        }

        /// <summary>The x values: a Range or an array of numbers.</summary>
        public object XValues { get; set; }

        /// <summary>The y values: a Range or an array of numbers.</summary>
        public object Values { get; set; }

        public Trendlines Trendlines([Optional] object Index)
        {
            return this._trendlines;
        }

        /// <summary>The (x, y) pairs where both are numbers; other cells are skipped, as a chart leaves them out.</summary>
        internal List<double[]> Points()
        {
            List<object> xs = ValuesOf(this.XValues), ys = ValuesOf(this.Values);
            List<double[]> points = new List<double[]>();
            for (int i = 0; i < Math.Min(xs.Count, ys.Count); i++)
            {
                if (IsNumber(xs[i]) && IsNumber(ys[i]))
                {
                    points.Add(new double[] { Convert.ToDouble(xs[i]), Convert.ToDouble(ys[i]) });
                }
            }
            return points;
        }

        private static List<object> ValuesOf(object values)
        {
            Range range = values as Range;
            if (range != null)
            {
                return range.CellValues().ToList();
            }
            System.Collections.IEnumerable items = values as System.Collections.IEnumerable;
            return items == null ? new List<object>() : items.Cast<object>().ToList();
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int || value is long || value is short || value is byte;
        }
    }

    public class Trendlines
    {
        private readonly Series _series;
        private readonly List<Trendline> _trendlines = new List<Trendline>();

        internal Trendlines(Series series)
        {
            this._series = series;
        }

        /// <summary>
        /// Adds a logarithmic trend line fitted to the series' current values. The label shows the equation when
        /// <paramref name="DisplayEquation"/> is true and R² when <paramref name="DisplayRSquared"/> is true. Order, Period,
        /// Forward, Backward, Intercept and Name are not used (the fit is always the plain least-squares one).
        /// </summary>
        public Trendline Add(XlTrendlineType Type, [Optional] object Order, [Optional] object Period, [Optional] object Forward,
            [Optional] object Backward, [Optional] object Intercept, [Optional] object DisplayEquation,
            [Optional] object DisplayRSquared, [Optional] object Name)
        {
            Trendline trendline = new Trendline(LogarithmicLabel(this._series.Points(), true.Equals(DisplayEquation), true.Equals(DisplayRSquared)));
            this._trendlines.Add(trendline);
            return trendline;
        }

        /// <summary>Least squares of y against ln(x): a = Sxy / Sxx, b = mean(y) - a·mean(ln x); R² of that line.</summary>
        private static string LogarithmicLabel(List<double[]> points, bool showEquation, bool showRSquared)
        {
            if (points.Count < 2 || points.Any(p => p[0] <= 0))
            {
                return string.Empty;
            }
            double[] lnX = points.Select(p => Math.Log(p[0])).ToArray();
            double[] y = points.Select(p => p[1]).ToArray();
            double meanLnX = lnX.Average(), meanY = y.Average();
            double sxx = 0, sxy = 0, syy = 0;
            for (int i = 0; i < y.Length; i++)
            {
                sxx += (lnX[i] - meanLnX) * (lnX[i] - meanLnX);
                sxy += (lnX[i] - meanLnX) * (y[i] - meanY);
                syy += (y[i] - meanY) * (y[i] - meanY);
            }
            if (sxx == 0)
            {
                return string.Empty;
            }
            double a = sxy / sxx;
            double b = meanY - a * meanLnX;
            double rSquared = syy == 0 ? 1 : (sxy * sxy) / (sxx * syy);

            CultureInfo culture = CultureInfo.CurrentCulture;
            List<string> lines = new List<string>();
            if (showEquation)
            {
                lines.Add("y = " + a.ToString("G15", culture) + "ln(x) " + (b < 0 ? "- " : "+ ") + Math.Abs(b).ToString("G15", culture));
            }
            if (showRSquared)
            {
                lines.Add("R\u00B2 = " + rSquared.ToString("G15", culture));
            }
            return string.Join("\n", lines);
        }
    }

    public class Trendline
    {
        internal Trendline(string label)
        {
            this.DataLabel = new DataLabel(label);
        }

        public DataLabel DataLabel { get; private set; }
    }

    public class DataLabel
    {
        internal DataLabel(string text)
        {
            this.Text = text;
        }

        public string Text { get; set; }
    }
}
