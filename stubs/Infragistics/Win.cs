// Stand-in for the Infragistics Windows Forms controls (UltraButton, UltraGauge), which no
// package registry serves: only the members that the gauge forms use. UltraButton shows its
// Appearance.Image; UltraGauge paints a plain view of what it holds, so that a person can read
// the gauge: a radial gauge's arc, axis range, needle and markers with their values, a digital
// gauge's text, and each annotation's label.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Win
{
    public class Appearance
    {
        public object Image { get; set; }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private Infragistics.Win.Appearance _appearance;

        public Infragistics.Win.Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value; Image = value == null ? null : value.Image as Image; }
        }

        public Size ImageSize { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGauge
{
    public class UltraGauge : Control
    {
        public UltraGauge()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public List<Gauge> Gauges { get; } = new List<Gauge>();
        public List<BoxAnnotation> Annotations { get; } = new List<BoxAnnotation>();

        /// <summary>
        /// The gauges' values are set from outside without notice, so the view is painted again
        /// twice a second while the control is shown.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += delegate { Invalidate(); };
            timer.Start();
            HandleDestroyed += delegate { timer.Dispose(); };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (Gauge gauge in Gauges)
            {
                if (gauge is RadialGauge)
                    PaintRadial(g, (RadialGauge)gauge);
                else if (gauge is DigitalGauge)
                    PaintDigital(g, (DigitalGauge)gauge);
            }
            foreach (BoxAnnotation a in Annotations)
            {
                Point at = a.BoundsMeasure == Measure.Percent
                    ? new Point(a.Bounds.X * Width / 100, a.Bounds.Y * Height / 100) : a.Bounds.Location;
                using (Brush brush = new SolidBrush(a.Label.SolidColor(Color.White)))
                using (Font font = Plain(a.Label.Font))
                    g.DrawString(a.Label.FormatString, font, brush, at);
            }
        }

        void PaintDigital(Graphics g, DigitalGauge gauge)
        {
            g.Clear(Color.FromArgb(0, 96, 0));
            using (Font font = new Font(FontFamily.GenericMonospace, Math.Max(8, Height / 3), FontStyle.Bold, GraphicsUnit.Pixel))
                g.DrawString(gauge.Text, font, Brushes.White, Width * 0.45f, Height * 0.3f);
        }

        void PaintRadial(Graphics g, RadialGauge gauge)
        {
            g.Clear(gauge.Dial.SolidColor(Color.FromArgb(32, 32, 32)));
            float radius = Math.Min(Width, Height) / 2f - 10;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            if (radius <= 0) return;
            foreach (RadialGaugeScale scale in gauge.Scales)
            {
                if (scale.Axes.Count == 0) continue;
                NumericAxis axis = scale.Axes[0];
                float sweep = (float)(scale.EndAngle - scale.StartAngle);
                using (Pen pen = new Pen(Color.Gray, 2))
                    g.DrawArc(pen, centre.X - radius * 0.65f, centre.Y - radius * 0.65f, radius * 1.3f, radius * 1.3f, (float)scale.StartAngle, sweep);
                string format = LabelFormat(scale.Labels.FormatString);
                using (Brush brush = new SolidBrush(scale.Labels.SolidColor(Color.White)))
                using (Font font = Plain(scale.Labels.Font))
                {
                    g.DrawString(axis.StartValue.ToString(format, CultureInfo.CurrentCulture), font, brush, Along(centre, radius * 0.85f, scale.StartAngle));
                    g.DrawString(axis.EndValue.ToString(format, CultureInfo.CurrentCulture), font, brush, Along(centre, radius * 0.85f, scale.EndAngle));
                }
                for (int i = scale.Markers.Count - 1; i >= 0; i--)
                {
                    RadialGaugeNeedle needle = scale.Markers[i];
                    if (!needle.Visible) continue;
                    double span = axis.EndValue - axis.StartValue;
                    double share = span == 0 ? 0 : Math.Max(0, Math.Min(1, (needle.Value - axis.StartValue) / span));
                    double angle = scale.StartAngle + share * sweep;
                    Color color = needle.SolidColor(Color.White);
                    using (Pen pen = new Pen(color, i == 0 ? 3 : 6))
                        g.DrawLine(pen, Along(centre, radius * (float)needle.StartExtent / 100, angle), Along(centre, radius * (float)needle.EndExtent / 100, angle));
                    using (Brush brush = new SolidBrush(color))
                        g.DrawString(needle.Value.ToString("0.###", CultureInfo.CurrentCulture), Font, brush, 4, 4 + 14 * i);
                }
            }
        }

        /// <summary>
        /// A plain sans-serif font of the given font's size and style: the fonts that the forms
        /// name may not be installed.
        /// </summary>
        Font Plain(Font font)
        {
            font = font ?? Font;
            return new Font(FontFamily.GenericSansSerif, font.Size, font.Style, font.Unit);
        }

        static PointF Along(PointF centre, float length, double degrees)
        {
            double radians = degrees * Math.PI / 180;
            return new PointF(centre.X + length * (float)Math.Cos(radians), centre.Y + length * (float)Math.Sin(radians));
        }

        /// <summary>
        /// The number format inside a label format such as "&lt;DATA_VALUE:0.0&gt;".
        /// </summary>
        static string LabelFormat(string formatString)
        {
            if (string.IsNullOrEmpty(formatString)) return "0.##";
            int colon = formatString.IndexOf(':');
            int end = formatString.IndexOf('>');
            return colon < 0 || end < colon ? "0.##" : formatString.Substring(colon + 1, end - colon - 1);
        }
    }
}
