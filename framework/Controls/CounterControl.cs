/*
 * Draws a counter as a horizontal bar in a strip starting at CounterY, filled in proportion to
 * Value between Minimum and Maximum, with the value and units centred on it. The Value setter
 * clamps the value unless Unbounded is set, and repaints; painting clamps only the fill fraction,
 * so an unbounded value past Maximum shows a full bar but still prints its real number. The fill
 * colour depends on whether Value has reached SetPoint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.Controls
{
    /// <summary>
    /// A counter of the console: a bar from Minimum to Maximum filled up to Value, with the value
    /// and its units written on it. An unbounded counter may count past its Maximum (the bar is then
    /// full).
    /// </summary>
    public class CounterControl : Control, ISupportInitialize
    {
        private double value;
        private string units = "";

        public CounterControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public BackgroundStyleType ConsoleBackStyle { get; set; }
        public FontStyleType ConsoleFontStyle { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public Color AboveSetPointFillColor { get; set; }
        public Color AboveWarningPointFillColor { get; set; }
        public Color BackFillColor { get; set; }
        public Color BelowSetFillColor { get; set; }
        public Color SetWarningPointColor { get; set; }
        public int CounterHeight { get; set; } = 20;
        public int CounterY { get; set; }
        public int DecimalPlaces { get; set; }
        public bool EnableThumbDragging { get; set; }
        public bool EnableWarningPoint { get; set; }
        public bool IsWaste { get; set; }
        public bool RoundedShape { get; set; }
        public bool ShowExtents { get; set; }
        public bool ShowMaximum { get; set; }
        public bool ShowMinimum { get; set; }
        public bool ShowSetPointLine { get; set; }
        public bool ShowTickMarks { get; set; }
        public bool ShowWarningPointLine { get; set; }
        public bool Unbounded { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public double SetPoint { get; set; }
        public double WarningPoint { get; set; }

        public double Value
        {
            get { return value; }
            // The value is clamped only when it is set, so changing Minimum, Maximum or Unbounded
            // later does not re-clamp it; with a maximum of 100, setting 120 stores 100, or 120
            // when unbounded.
            set { this.value = Unbounded ? value : Math.Max(Minimum, Math.Min(Maximum, value)); Invalidate(); }
        }

        public string Units
        {
            get { return units; }
            set { units = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// Counts from zero again.
        /// </summary>
        public override void ResetText()
        {
            // Goes through the Value setter, so a bounded counter with a Minimum of 5 resets to 5.
            Value = 0;
            base.ResetText();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The strip is cut to fit the control, and 1 is subtracted so the border stays inside
            // it; with a height of 30, a CounterY of 15 and a CounterHeight of 20, the bar is 14
            // high.
            Rectangle bar = new Rectangle(0, CounterY, Width - 1, Math.Min(CounterHeight, Height - CounterY) - 1);
            double range = Maximum - Minimum;
            // With Minimum 0 and Maximum 200, a value of 50 fills 0.25 of the bar and 250 fills
            // all of it; an empty or inverted range leaves the bar unfilled.
            double fraction = range > 0 ? Math.Max(0, Math.Min(1, (value - Minimum) / range)) : 0;
            using (Brush back = new SolidBrush(BackFillColor))
            using (Brush fill = new SolidBrush(value >= SetPoint ? AboveSetPointFillColor : BelowSetFillColor))
            {
                e.Graphics.FillRectangle(back, bar);
                e.Graphics.FillRectangle(fill, bar.X, bar.Y, (int)(bar.Width * fraction), bar.Height);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
            // A negative DecimalPlaces counts as 0; 12.345 with 1 place and units "mL" reads "12.3
            // mL".
            string text = value.ToString("F" + Math.Max(0, DecimalPlaces)) + " " + units;
            TextRenderer.DrawText(e.Graphics, text, Font, bar, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
