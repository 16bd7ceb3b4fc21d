// Stand-in for the Infragistics gauge resources (Infragistics.UltraGauge.Resources), which no
// package registry serves: only the types and members that the gauge forms use. They keep what
// the forms set; UltraGauge (Win.cs) paints a plain view of it.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
    public enum Measure { Pixel, Percent }
    public enum DialShape { Circular, CircularWithCorners }
    public enum Gradient { None, BackwardDiagonal }
    public enum RadialLabelOrientation { Normal, Horizontal }
    public enum SegmentMode { Classic }

    public class BrushElement { }

    public class BrushElementCollection : List<BrushElement> { }

    public class SolidFillBrushElement : BrushElement
    {
        public Color Color { get; set; }
    }

    public class BrushElementGroup : BrushElement
    {
        public BrushElementCollection BrushElements { get; } = new BrushElementCollection();
    }

    public class ColorStop
    {
        public Color Color { get; set; }
        public float Stop { get; set; }
    }

    public class MultiStopLinearGradientBrushElement : BrushElement
    {
        public float Angle { get; set; }
        public List<ColorStop> ColorStops { get; } = new List<ColorStop>();
        public Rectangle RelativeBounds { get; set; }
        public Measure RelativeBoundsMeasure { get; set; }
    }

    public class SimpleGradientBrushElement : BrushElement
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public Gradient GradientStyle { get; set; }
    }

    public class RadialGradientBrushElement : BrushElement
    {
        public Color CenterColor { get; set; }
        public Color SurroundColor { get; set; }
        public PointF CenterPoint { get; set; }
        public PointF FocusScales { get; set; }
    }

    /// <summary>
    /// Something drawn with brushes; the first solid brush gives the plain view its colour.
    /// </summary>
    public class Brushed
    {
        public BrushElementCollection BrushElements { get; } = new BrushElementCollection();

        public Color SolidColor(Color fallback)
        {
            foreach (BrushElement b in BrushElements)
                if (b is SolidFillBrushElement && ((SolidFillBrushElement)b).Color.A > 0)
                    return ((SolidFillBrushElement)b).Color;
            return fallback;
        }
    }

    public class StrokeElement : Brushed
    {
        public double Thickness { get; set; }
    }

    public class Margin
    {
        public Margin(double left, double top, double right, double bottom, Measure measure)
        {
            Left = left; Top = top; Right = right; Bottom = bottom; Measure = measure;
        }
        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
        public Measure Measure { get; }
    }

    public class AnnotationLabel : Brushed
    {
        public Font Font { get; set; }
        public string FormatString { get; set; }
    }

    public class BoxAnnotation : Brushed
    {
        public Rectangle Bounds { get; set; }
        public Measure BoundsMeasure { get; set; }
        public AnnotationLabel Label { get; } = new AnnotationLabel();
    }

    public class Gauge : Brushed { }

    public class Dial : Brushed
    {
        public double CornerExtent { get; set; }
        public double CornerSplineTension { get; set; }
        public double Expansion { get; set; }
        public double InnerExtent { get; set; }
        public DialShape Shape { get; set; }
        public double StartAngle { get; set; }
        public Measure BoundsMeasure { get; set; }
        public StrokeElement StrokeElement { get; } = new StrokeElement();
    }

    public class RadialGauge : Gauge
    {
        public Dial Dial { get; } = new Dial();
        public Dial OverDial { get; } = new Dial();
        public List<RadialGaugeScale> Scales { get; } = new List<RadialGaugeScale>();
    }

    public class DigitalGauge : Gauge
    {
        public string Text { get; set; }
    }

    public class SegmentedDigitalGauge : DigitalGauge
    {
        public double CornerExtent { get; set; }
        public int Digits { get; set; }
        public BrushElementCollection FontBrushElements { get; } = new BrushElementCollection();
        public BrushElementCollection UnlitBrushElements { get; } = new BrushElementCollection();
        public Margin InnerMargin { get; set; }
        public SegmentMode Mode { get; set; }
        public StrokeElement StrokeElement { get; set; }
    }

    public class NumericAxis
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public double TickmarkInterval { get; private set; }

        public void SetStartValue(double value) { StartValue = value; }
        public void SetEndValue(double value) { EndValue = value; }
        public void SetTickmarkInterval(double value) { TickmarkInterval = value; }
    }

    public class ScaleLabels : Brushed
    {
        public double Extent { get; set; }
        public Font Font { get; set; }
        public double Frequency { get; set; }
        public RadialLabelOrientation Orientation { get; set; }
        public double SpanMaximum { get; set; }
        public string FormatString { get; set; }
    }

    public class Tickmarks : Brushed
    {
        public double StartExtent { get; set; }
        public double EndExtent { get; set; }
        public int StartWidth { get; set; }
        public int EndWidth { get; set; }
        public double Frequency { get; set; }
        public StrokeElement StrokeElement { get; } = new StrokeElement();
    }

    public class NeedleAnchor : Brushed
    {
        public double Radius { get; set; }
        public Measure RadiusMeasure { get; set; }
        public StrokeElement StrokeElement { get; } = new StrokeElement();
    }

    public class NeedleShadow
    {
        public double Angle { get; set; }
    }

    public class RadialGaugeNeedle : Brushed
    {
        public RadialGaugeNeedle() { Visible = true; }
        public bool AllowDrag { get; set; }
        public NeedleAnchor Anchor { get; } = new NeedleAnchor();
        public double StartExtent { get; set; }
        public double MidExtent { get; set; }
        public double EndExtent { get; set; }
        public double StartWidth { get; set; }
        public double MidWidth { get; set; }
        public double EndWidth { get; set; }
        public Measure WidthMeasure { get; set; }
        public NeedleShadow Shadow { get; } = new NeedleShadow();
        public StrokeElement StrokeElement { get; } = new StrokeElement();
        public double Precision { get; set; }
        public double Value { get; set; }
        public bool Visible { get; set; }
    }

    public class RadialGaugeScale
    {
        public List<NumericAxis> Axes { get; } = new List<NumericAxis>();
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public ScaleLabels Labels { get; } = new ScaleLabels();
        public Tickmarks MajorTickmarks { get; } = new Tickmarks();
        public Tickmarks MinorTickmarks { get; } = new Tickmarks();
        public List<RadialGaugeNeedle> Markers { get; } = new List<RadialGaugeNeedle>();
    }
}
