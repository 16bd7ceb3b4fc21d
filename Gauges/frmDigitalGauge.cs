/*
 * Shows one reading on a nine-digit segmented digital display, with a caption drawn above it as a
 * white label over a gray copy shifted one pixel down. GaugeValue and GaugeText write into the
 * gauge control built by InitializeComponent. Both find their targets by position, so they depend
 * on that method adding one gauge and then the white and gray annotations in that order. The
 * options button and form closing are passed on to inherited GaugeBase members.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.UltraGauge;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;

namespace Gauges
{
	/// <summary>
	/// Gauge window showing a value on a segmented digital display.
	/// </summary>
	public class frmDigitalGauge : GaugeBase
	{
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btnOptions;
        /// <summary>
        /// Holds the segmented digital gauge at index 0 and the two box annotations at indexes 0
        /// and 1, which is where GaugeValue and GaugeText look for them.
        /// </summary>
        private UltraGauge ugGauge;
        /// <summary>
        /// The container owns the tooltip, so Dispose releases the tooltip along with it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Set and read through Unit with no checks, so it stays null until assigned.
        /// </summary>
        private string _unit;
        private string _mode;
        
        public frmDigitalGauge()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Fixed at DIGITAL for every instance; there is no setter.
        /// </summary>
        public override GaugeTypeEnum Type
        {
            get
            {
                return GaugeTypeEnum.DIGITAL;
            }
        }
        
        /// <summary>
        /// No minimum is kept for a digital display, so there is nothing to reset.
        /// </summary>
        public override void ResetMin()
        {

        }

        public override void ResetMax()
        {


        }

        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public string Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }      


   

        #region Gauge Interfaces

        /// <summary>
        /// The check uses ordinal string equality, so "5.0" followed by "5" counts as a change and
        /// is written to the display.
        /// </summary>
        protected override void GaugeValue(string DisplayValue)
        {
            // Only the first gauge in the control is used; the designer adds exactly one segmented
            // digital gauge, so the cast holds while that layout stays.
            DigitalGauge gauge = (DigitalGauge)ugGauge.Gauges[0];
            // Skipping an unchanged value avoids assigning and repainting the display on every
            // identical reading.
            if (gauge.Text == DisplayValue) return;
            gauge.Text = DisplayValue;
        }

        protected override void GaugeText(string Text)
        {
            // Both annotations get the same caption: they sit one pixel apart in white and gray,
            // drawn as a shadowed label, and must stay in step.
            BoxAnnotation annoBeforVal = (BoxAnnotation)this.ugGauge.Annotations[0];
            BoxAnnotation annoAfterVal = (BoxAnnotation)this.ugGauge.Annotations[1];
            // Skipping a caption the labels already show avoids repainting them on every reading.
            if (annoBeforVal.Label.FormatString == Text) return;
            // Only the first label is compared, because the two labels are set together here and
            // start with the same "NA" caption.
            annoBeforVal.Label.FormatString = Text;
            annoAfterVal.Label.FormatString = Text;
        }   


        #endregion

  

        #region Events
        private void btnOptions_Click(object sender, System.EventArgs e)
        {
            // The button is docked at the top of the narrow right-hand panel, beside the gauge
            // that fills the rest of the form.
            ShowOptions();
        }

        /// <summary>
        /// Closing is handed to the shared gauge logic, which may change the event arguments,
        /// including cancelling.
        /// </summary>
        private void frmDigitalGauge_FormClosing(object sender, FormClosingEventArgs e)
        {
            Gauge_FormClosing(sender, e);
        }
        #endregion
        protected override void ReloadSettings()
        {
        }

        protected override void Reset()
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed parts are released only on a Dispose call, not during finalization, as in
            // the standard dispose pattern.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Base disposal runs last in both cases, after the container has been released.
            base.Dispose( disposing );
        }


        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDigitalGauge));
            Infragistics.UltraGauge.Resources.BoxAnnotation boxAnnotation1 = new Infragistics.UltraGauge.Resources.BoxAnnotation();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement1 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.BoxAnnotation boxAnnotation2 = new Infragistics.UltraGauge.Resources.BoxAnnotation();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement2 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.SegmentedDigitalGauge segmentedDigitalGauge1 = new Infragistics.UltraGauge.Resources.SegmentedDigitalGauge();
            Infragistics.UltraGauge.Resources.BrushElementGroup brushElementGroup1 = new Infragistics.UltraGauge.Resources.BrushElementGroup();
            Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement multiStopLinearGradientBrushElement1 = new Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop1 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop2 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement multiStopLinearGradientBrushElement2 = new Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop3 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop4 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement multiStopLinearGradientBrushElement3 = new Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop5 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop6 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop7 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement multiStopLinearGradientBrushElement4 = new Infragistics.UltraGauge.Resources.MultiStopLinearGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop8 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop9 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop10 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement3 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.StrokeElement strokeElement1 = new Infragistics.UltraGauge.Resources.StrokeElement();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement4 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement5 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOptions = new Infragistics.Win.Misc.UltraButton();
            this.ugGauge = new Infragistics.Win.UltraWinGauge.UltraGauge();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(343, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(25, 75);
            this.panel1.TabIndex = 0;
            // 
            // btnOptions
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.btnOptions.Appearance = appearance1;
            this.btnOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOptions.ImageSize = new System.Drawing.Size(18, 18);
            this.btnOptions.Location = new System.Drawing.Point(0, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(25, 24);
            this.btnOptions.TabIndex = 1;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // ugGauge
            // 
            boxAnnotation1.Bounds = new System.Drawing.Rectangle(41, 22, 100, 100);
            boxAnnotation1.BoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Pixel;
            solidFillBrushElement1.Color = System.Drawing.Color.White;
            boxAnnotation1.Label.BrushElements.Add(solidFillBrushElement1);
            boxAnnotation1.Label.Font = new System.Drawing.Font("Impact", 16F);
            boxAnnotation1.Label.FormatString = "NA";
            boxAnnotation2.Bounds = new System.Drawing.Rectangle(41, 23, 100, 100);
            boxAnnotation2.BoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Pixel;
            solidFillBrushElement2.Color = System.Drawing.Color.Gray;
            boxAnnotation2.Label.BrushElements.Add(solidFillBrushElement2);
            boxAnnotation2.Label.Font = new System.Drawing.Font("Impact", 16F);
            boxAnnotation2.Label.FormatString = "NA";
            this.ugGauge.Annotations.Add(boxAnnotation1);
            this.ugGauge.Annotations.Add(boxAnnotation2);
            this.ugGauge.BackColor = System.Drawing.Color.Transparent;
            this.ugGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            multiStopLinearGradientBrushElement1.Angle = 90F;
            colorStop1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            colorStop2.Color = System.Drawing.Color.Gainsboro;
            colorStop2.Stop = 1F;
            multiStopLinearGradientBrushElement1.ColorStops.Add(colorStop1);
            multiStopLinearGradientBrushElement1.ColorStops.Add(colorStop2);
            multiStopLinearGradientBrushElement2.Angle = 90F;
            colorStop3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            colorStop4.Color = System.Drawing.Color.White;
            colorStop4.Stop = 1F;
            multiStopLinearGradientBrushElement2.ColorStops.Add(colorStop3);
            multiStopLinearGradientBrushElement2.ColorStops.Add(colorStop4);
            multiStopLinearGradientBrushElement2.RelativeBounds = new System.Drawing.Rectangle(3, 6, 80, 88);
            multiStopLinearGradientBrushElement2.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Pixel;
            multiStopLinearGradientBrushElement3.Angle = 90F;
            colorStop5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(0)))));
            colorStop6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(0)))));
            colorStop6.Stop = 0.4678571F;
            colorStop7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(0)))));
            colorStop7.Stop = 1F;
            multiStopLinearGradientBrushElement3.ColorStops.Add(colorStop5);
            multiStopLinearGradientBrushElement3.ColorStops.Add(colorStop6);
            multiStopLinearGradientBrushElement3.ColorStops.Add(colorStop7);
            multiStopLinearGradientBrushElement3.RelativeBounds = new System.Drawing.Rectangle(4, 11, 78, 78);
            multiStopLinearGradientBrushElement3.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Pixel;
            multiStopLinearGradientBrushElement4.Angle = 90F;
            colorStop8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop9.Stop = 0.4678571F;
            colorStop10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop10.Stop = 1F;
            multiStopLinearGradientBrushElement4.ColorStops.Add(colorStop8);
            multiStopLinearGradientBrushElement4.ColorStops.Add(colorStop9);
            multiStopLinearGradientBrushElement4.ColorStops.Add(colorStop10);
            multiStopLinearGradientBrushElement4.RelativeBounds = new System.Drawing.Rectangle(5, 13, 76, 42);
            multiStopLinearGradientBrushElement4.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Pixel;
            brushElementGroup1.BrushElements.Add(multiStopLinearGradientBrushElement1);
            brushElementGroup1.BrushElements.Add(multiStopLinearGradientBrushElement2);
            brushElementGroup1.BrushElements.Add(multiStopLinearGradientBrushElement3);
            brushElementGroup1.BrushElements.Add(multiStopLinearGradientBrushElement4);
            segmentedDigitalGauge1.BrushElements.Add(brushElementGroup1);
            segmentedDigitalGauge1.CornerExtent = ((double)(5));
            segmentedDigitalGauge1.Digits = 9;
            solidFillBrushElement3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            segmentedDigitalGauge1.FontBrushElements.Add(solidFillBrushElement3);
            segmentedDigitalGauge1.InnerMargin = new Infragistics.UltraGauge.Resources.Margin(20, 15, 60, 15, Infragistics.UltraGauge.Resources.Measure.Percent);
            segmentedDigitalGauge1.Mode = Infragistics.UltraGauge.Resources.SegmentMode.Classic;
            solidFillBrushElement4.Color = System.Drawing.Color.Silver;
            strokeElement1.BrushElements.Add(solidFillBrushElement4);
            segmentedDigitalGauge1.StrokeElement = strokeElement1;
            segmentedDigitalGauge1.Text = "DIV ZERO";
            solidFillBrushElement5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            segmentedDigitalGauge1.UnlitBrushElements.Add(solidFillBrushElement5);
            this.ugGauge.Gauges.Add(segmentedDigitalGauge1);
            this.ugGauge.Location = new System.Drawing.Point(0, 0);
            this.ugGauge.Name = "ugGauge";
            this.ugGauge.Size = new System.Drawing.Size(343, 75);
            this.ugGauge.TabIndex = 2;
            // 
            // frmDigitalGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 75);
            this.Controls.Add(this.ugGauge);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDigitalGauge";
            this.Text = "Gauge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDigitalGauge_FormClosing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


       
    }
}
