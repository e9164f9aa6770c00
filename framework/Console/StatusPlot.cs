/*
 * Samples instrument status values on a timer and draws them as lines against minutes since
 * Initialize. Initialize builds one series for each instrument and channel pair, kept in the
 * parallel lists names and data. Each Sample reads every instrument's pump status XML and appends
 * one point to each matching series. Painting and GetImage share Draw, which takes its time range
 * from Span: the top of the zoom stack, or else a trailing window. A mouse drag turns a pixel
 * range into minutes and pushes it as a zoom, and PopZoom and ResetFullView undo zooms, each
 * raising ZoomChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// A live plot of instrument status values: once initialised it samples, every SampleIntervalMs
    /// (at least 500 ms) while EnableUpdates is set, the elements ChannelsToShowOnInit of each named
    /// instrument's pump status, and draws them against minutes over the last WindowMinutes. Dragging
    /// across the plot zooms into that time span; PopZoom and ResetFullView go back.
    /// </summary>
    public class StatusPlot : UserControl
    {
        public delegate void ZoomChangedEventHandler(object sender, EventArgs e);

        private readonly Timer timer = new Timer();
        /// <summary>
        /// Series are ordered by instrument, then channel: index = instrument index * channel count
        /// + channel index, so with 3 channels the second instrument's second channel is series 4.
        /// </summary>
        private readonly List<List<PointF>> data = new List<List<PointF>>();
        private readonly List<string> names = new List<string>();
        /// <summary>
        /// Each entry is a span of minutes, with X as its start and Y as its end; the top entry is
        /// the span shown.
        /// </summary>
        private readonly Stack<PointF> zooms = new Stack<PointF>();
        private string[] instruments = new string[0];
        private double conversionFactor = 1;
        private DateTime start;
        /// <summary>
        /// A value of -1 means no drag is in progress; otherwise it holds the pixel x where the
        /// mouse went down.
        /// </summary>
        private int dragStart = -1;
        private int dragEnd;

        public StatusPlot()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // The Windows Forms timer ticks on the UI thread, so Sample can change data and call
            // Invalidate while painting reads the same lists without locking.
            timer.Tick += (sender, e) => Sample();
        }

        public event ZoomChangedEventHandler ZoomChanged;

        #region Settings

        public string[] ChannelsToShowOnInit { get; set; }
        public bool EnableUpdates { get; set; } = true;
        public bool FullMenu { get; set; }
        public bool GridLinesPerMinorTick { get; set; }
        public string GridLineStyle { get; set; }
        public int HoverTimePause { get; set; }
        public int HoverTimeStart { get; set; }
        public string InitialXml { get; set; }
        public bool InWindowForm { get; set; }
        /// <summary>
        /// This is a cap per series; once it is reached, each new point drops the oldest.
        /// </summary>
        public int MaxPoints { get; set; } = 2000;
        public Color PenDataLine1 { get; set; } = Color.MediumBlue;
        public Color PenDataLine2 { get; set; } = Color.Blue;
        public Color PenDataLine3 { get; set; } = Color.Blue;
        public Color PenDataLine4 { get; set; } = Color.Blue;
        public Color PenDataLine5 { get; set; } = Color.Blue;
        public Color PenDataLine6 { get; set; } = Color.Blue;
        public Color PenDataLine7 { get; set; } = Color.Blue;
        public Color PenDataLine8 { get; set; } = Color.Blue;
        public Color PenDataLine9 { get; set; } = Color.Blue;
        public Color PenDataLine10 { get; set; } = Color.Blue;
        public string PlotId { get; set; }
        public string PlotImagePath { get; set; }
        public string PlotLabel { get; set; } = "";
        public object PropPage { get; set; }
        public float SampleInterval { get; set; }
        /// <summary>
        /// This is read only by Initialize, so a change takes effect on the next Initialize.
        /// </summary>
        public int SampleIntervalMs { get; set; } = 500;
        public string SelectedGrobId { get; set; }
        public string SessionId { get; set; }
        public float StartTime { get; set; }
        public bool StoreDrawDefInIso { get; set; }
        public string SystemName { get; set; }
        public bool UseScrollBars { get; set; }
        public string VisibleChromatogramsXml { get; set; }
        public int WindowMinutes { get; set; } = 10;
        public string XAxisLabel { get; set; } = "";

        #endregion

        /// <summary>
        /// Starts the plot of the channels of the instruments of the system (as the console reached
        /// them); values of channels named "...Pressure" are converted from psi with the factor.
        /// </summary>
        public void Initialize(IRemote remote, string[] instrumentNames, string pressureUnits, double conversionFactor)
        {
            // A null list gives no series, and later samples then add nothing.
            instruments = instrumentNames ?? new string[0];
            this.conversionFactor = conversionFactor;
            data.Clear();
            names.Clear();
            foreach (string instrument in instruments)
            {
                foreach (string channel in ChannelsToShowOnInit ?? new string[0])
                {
                    // Pressure channels get their units in the legend, so a channel named
                    // "...Pressure" with units "bar" is shown as "...Pressure (bar)".
                    names.Add(channel.EndsWith("Pressure") ? channel + " (" + pressureUnits + ")" : channel);
                    data.Add(new List<PointF>());
                }
            }
            // Minute zero of the x axis; every sample's x value is the time elapsed since this
            // moment.
            start = DateTime.Now;
            // The interval is never below 500 ms, so a setting of 200 gives 500.
            timer.Interval = Math.Max(SampleIntervalMs, 500);
            timer.Start();
        }

        public int ZoomDepth
        {
            get { return zooms.Count; }
        }

        public void PopZoom()
        {
            if (zooms.Count > 0)
            {
                zooms.Pop();
                OnZoomChanged();
            }
        }

        public void ResetFullView()
        {
            zooms.Clear();
            OnZoomChanged();
        }

        /// <summary>
        /// The plot as it is drawn now.
        /// </summary>
        public Bitmap GetImage()
        {
            Bitmap image = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(image))
            {
                Draw(g);
            }
            return image;
        }

        private void OnZoomChanged()
        {
            Invalidate();
            ZoomChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Sample()
        {
            // While updates are off, no points are added, but the timer keeps running.
            if (!EnableUpdates)
            {
                return;
            }
            // One x value is shared by every series in this round.
            float minutes = (float)(DateTime.Now - start).TotalMinutes;
            int series = 0;
            foreach (string instrument in instruments)
            {
                IRemoteQSM pump = Globals.GetRemoteInstrument<IRemoteQSM>(instrument);
                string status = pump != null ? pump.PumpStatusXml : null;
                if (status == null)
                {
                    // When an instrument gives no status, its series indices are skipped so that
                    // the following instruments still write to their own series.
                    series += (ChannelsToShowOnInit ?? new string[0]).Length;
                    continue;
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(status);
                foreach (string channel in ChannelsToShowOnInit)
                {
                    // The value is the first child element of the root that has the channel's
                    // name.
                    XmlElement element = doc.DocumentElement[channel];
                    double value;
                    // Values are parsed in the invariant culture, so "12.5" reads the same under
                    // any UI culture. A missing or unparsable value adds no point, but the index
                    // still advances.
                    if (element != null && double.TryParse(element.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        // Pressure values are scaled by the factor from Initialize; for example, a
                        // factor of 2 turns 100 into 200.
                        data[series].Add(new PointF(minutes, (float)(channel.EndsWith("Pressure") ? value * conversionFactor : value)));
                        if (data[series].Count > MaxPoints)
                        {
                            data[series].RemoveAt(0);
                        }
                    }
                    series++;
                }
            }
            Invalidate();
        }

        #region Drawing and zoom

        private Rectangle PlotArea
        {
            // The margins are 50 left, 12 right, 22 top and 40 bottom, so a 400 by 300 control
            // plots in (50, 22, 338, 238); Math.Max(1, ...) keeps the size positive for the later
            // divisions.
            get { return new Rectangle(50, 22, Math.Max(1, Width - 62), Math.Max(1, Height - 62)); }
        }

        /// <summary>
        /// The minutes shown: the zoomed span, else the last WindowMinutes.
        /// </summary>
        private PointF Span
        {
            get
            {
                if (zooms.Count > 0)
                {
                    return zooms.Peek();
                }
                // With no data, the end of the span is the time elapsed since Initialize.
                float end = (float)(DateTime.Now - start).TotalMinutes;
                if (data.Count > 0 && data[0].Count > 0)
                {
                    // Only the first series decides where the trailing window ends.
                    end = data[0][data[0].Count - 1].X;
                }
                // The window runs back WindowMinutes from the end, not below 0, and the end is at
                // least 0.5. With a last point at 14.2 and a 10-minute window the span is 4.2 to
                // 14.2; at 0.1 minutes with no data it is 0 to 0.5.
                return new PointF(Math.Max(0, end - WindowMinutes), Math.Max(end, 0.5f));
            }
        }

        private float X(float minutes, PointF span, Rectangle area)
        {
            // Maps minutes linearly across the area; with a span of 4 to 14, left 50 and width
            // 300, minute 9 lands at 50 + 0.5 * 300 = 200. The 1e-6 floor avoids dividing by a
            // zero-width span.
            return area.Left + (minutes - span.X) / Math.Max(1e-6f, span.Y - span.X) * area.Width;
        }

        private void Draw(Graphics g)
        {
            g.Clear(BackColor);
            Rectangle area = PlotArea;
            PointF span = Span;
            // The y axis runs from 0 to 10% above the largest value in any series, over all points
            // and not only the visible ones, with a minimum of 1; a maximum of 50 gives 55.
            float top = 1;
            foreach (List<PointF> points in data)
            {
                foreach (PointF p in points)
                {
                    top = Math.Max(top, p.Y * 1.1f);
                }
            }
            g.DrawRectangle(Pens.Black, area);
            g.DrawString(PlotLabel, Font, Brushes.Black, area.Left, 2);
            g.DrawString(span.X.ToString("F1"), Font, Brushes.Black, area.Left - 8, area.Bottom + 4);
            g.DrawString(span.Y.ToString("F1"), Font, Brushes.Black, area.Right - 20, area.Bottom + 4);
            g.DrawString(XAxisLabel, Font, Brushes.Black, area.Left + area.Width / 2 - 20, area.Bottom + 18);
            g.DrawString(top.ToString("G3"), Font, Brushes.Black, 2, area.Top);
            g.DrawString("0", Font, Brushes.Black, 2, area.Bottom - 12);
            Color[] pens = { PenDataLine1, PenDataLine2, PenDataLine3, PenDataLine4, PenDataLine5, PenDataLine6, PenDataLine7, PenDataLine8, PenDataLine9, PenDataLine10 };
            for (int i = 0; i < data.Count; i++)
            {
                // Colours repeat every ten series, so series 10 uses PenDataLine1 again.
                Color color = pens[i % pens.Length];
                using (Pen pen = new Pen(color, 2))
                using (Brush brush = new SolidBrush(color))
                {
                    List<PointF> line = new List<PointF>();
                    foreach (PointF p in data[i])
                    {
                        // Only points inside the span are drawn; a series with fewer than two
                        // visible points draws no line, but still gets its legend entry.
                        if (p.X >= span.X && p.X <= span.Y)
                        {
                            line.Add(new PointF(X(p.X, span, area), area.Bottom - p.Y / top * area.Height));
                        }
                    }
                    if (line.Count > 1)
                    {
                        g.DrawLines(pen, line.ToArray());
                    }
                    g.DrawString(names[i], Font, brush, area.Left + 6, area.Top + 4 + 14 * i);
                }
            }
            if (dragStart >= 0)
            {
                // Shows the band being dragged, across the full plot height.
                g.DrawRectangle(Pens.Gray, Math.Min(dragStart, dragEnd), area.Top, Math.Abs(dragEnd - dragStart), area.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragStart = dragEnd = e.X;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves are tracked only while a drag is in progress.
            if (dragStart >= 0)
            {
                dragEnd = e.X;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Rectangle area = PlotArea;
            PointF span = Span;
            // Inverts X to turn pixels into minutes; with left 50, width 300 and a span of 0 to
            // 10, a drag from 110 to 200 gives 2 to 5 minutes.
            float from = span.X + (Math.Min(dragStart, e.X) - area.Left) / (float)area.Width * (span.Y - span.X);
            float to = span.X + (Math.Max(dragStart, e.X) - area.Left) / (float)area.Width * (span.Y - span.X);
            // Movements of 4 pixels or less count as a click and do not zoom; this is tested
            // before dragStart is cleared.
            bool zoom = dragStart >= 0 && Math.Abs(e.X - dragStart) > 4;
            dragStart = -1;
            if (zoom)
            {
                // The new zoom is clamped to the current span, so dragging past the edges never
                // widens it, and nested zooms stack.
                zooms.Push(new PointF(Math.Max(span.X, from), Math.Min(span.Y, to)));
                OnZoomChanged();
            }
            // Repaints to remove the drag band even when no zoom was pushed.
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops further samples.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
