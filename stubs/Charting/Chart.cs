// Stand-in for the chart control of System.Windows.Forms.DataVisualization. Mono ships only an
// empty skeleton of that assembly (its chart areas have no axes, so the program's chart code
// stops at the first axis it sets), and no package serves the real one for .NET Framework. This
// is not the real control: it keeps the areas, series and points the program sets, with only
// the members the program uses, and draws each series as plain columns over the X range of its
// area.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { None, Berry }

    public enum SeriesChartType { Column }

    public enum ChartValueType { Auto, DateTime }

    public enum DateTimeIntervalType { Auto, Years, Months, Days, Hours }

    public enum BorderSkinStyle { None }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class BorderSkin
    {
        public Color PageColor { get; set; }
        public Color BackColor { get; set; }
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void AddXY(double xValue, object yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { Convert.ToDouble(yValue) } });
        }
    }

    public class Series
    {
        readonly Dictionary<string, string> custom = new Dictionary<string, string>();

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; }
        public ChartValueType XValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>Custom properties such as "PointWidth".</summary>
        public string this[string name]
        {
            get { return custom.ContainsKey(name) ? custom[name] : null; }
            set { custom[name] = value; }
        }
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        public ChartArea this[string name]
        {
            get { return Find(a => a.Name == name); }
        }
    }

    public class SeriesCollection : List<Series>
    {
        public Series this[string name]
        {
            get { return Find(s => s.Name == name); }
        }
    }

    public class ToolTipEventArgs : EventArgs
    {
    }

    public class Chart : Control
    {
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartColorPalette Palette { get; set; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public int BorderlineWidth { get; set; }
        public Color BorderlineColor { get; set; }
        public event EventHandler<ToolTipEventArgs> GetToolTipText;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var plot = new Rectangle(40, 10, Width - 60, Height - 40);
            using (var line = new Pen(BorderlineColor, 1))
                e.Graphics.DrawRectangle(line, plot);
            foreach (Series series in Series.Where(s => s.Points.Count > 0))
            {
                Axis x = (ChartAreas[series.ChartArea] ?? ChartAreas.FirstOrDefault() ?? new ChartArea()).AxisX;
                // The columns and the automatic padding take the smallest spacing of the X values,
                // one step of the axis's interval type for a single value.
                double[] xs = series.Points.Select(p => p.XValue).Distinct().OrderBy(v => v).ToArray();
                double spacing = xs.Length > 1 ? xs.Zip(xs.Skip(1), (a, b) => b - a).Min() : Step(x.IntervalType, xs[0]);
                double xmin = double.IsNaN(x.Minimum) ? xs.First() - spacing : x.Minimum;
                double xmax = double.IsNaN(x.Maximum) ? xs.Last() + spacing : x.Maximum;
                double ymax = Math.Max(series.Points.Max(p => p.YValues[0]), 1e-9);
                double pointWidth = series["PointWidth"] == null ? 0.8 : double.Parse(series["PointWidth"], CultureInfo.InvariantCulture);
                float width = (float)(plot.Width * spacing / (xmax - xmin) * pointWidth);
                using (var fill = new SolidBrush(series.Color))
                {
                    foreach (DataPoint p in series.Points)
                    {
                        float left = plot.Left + (float)((p.XValue - xmin) / (xmax - xmin) * plot.Width) - width / 2;
                        float height = (float)(p.YValues[0] / ymax * plot.Height);
                        e.Graphics.FillRectangle(fill, left, plot.Bottom - height, width, height);
                        string label = DateTime.FromOADate(p.XValue).ToString(x.LabelStyle.Format ?? "g");
                        e.Graphics.DrawString(label, Font, Brushes.Black, left, plot.Bottom + 4);
                    }
                }
                e.Graphics.DrawString(ymax.ToString("0.##"), Font, Brushes.Black, 2, plot.Top);
            }
        }

        static double Step(DateTimeIntervalType type, double at)
        {
            DateTime time = DateTime.FromOADate(at);
            switch (type)
            {
                case DateTimeIntervalType.Years: return time.AddYears(1).ToOADate() - at;
                case DateTimeIntervalType.Months: return time.AddMonths(1).ToOADate() - at;
                case DateTimeIntervalType.Hours: return 1 / 24.0;
                default: return 1;
            }
        }
    }
}
