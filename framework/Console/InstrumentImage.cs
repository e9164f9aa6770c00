using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Where an instrument's image stands in the system's stack.
    /// </summary>
    public enum StackLocation
    {
        Analog
    }

    /// <summary>
    /// Base of the instrument images of the control panel: the instrument's picture, highlighted
    /// while the mouse is over it, with its tool tip and its status LEDs on top.
    /// </summary>
    public class InstrumentImage : UserControl
    {
        protected PictureBox pictureBox;
        protected Bitmap bitmap;
        protected Bitmap bitmapHighLighted;
        protected PictureBox[] leds;
        protected Point[] ledLocations;
        private readonly ToolTip toolTip = new ToolTip();
        private string toolTipText;

        public InstrumentImage()
        {
        }

        public InstrumentImage(string moduleName, StackLocation location, int stackPosition)
        {
            ModuleName = moduleName;
            Stack = location;
            StackPosition = stackPosition;
        }

        public string ModuleName { get; private set; }

        public StackLocation Stack { get; private set; }

        public int StackPosition { get; private set; }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                if (pictureBox != null)
                {
                    toolTip.SetToolTip(pictureBox, value);
                }
            }
        }

        /// <summary>
        /// Loads the picture and its highlighted form from the common forms assembly; false when it
        /// holds either not.
        /// </summary>
        protected bool LoadImagesFromUIAssy(string bitmapRes, string highlightedRes)
        {
            Stream image = typeof(InstrumentImage).Assembly.GetManifestResourceStream(bitmapRes);
            Stream highlighted = typeof(InstrumentImage).Assembly.GetManifestResourceStream(highlightedRes);
            if (image == null || highlighted == null)
            {
                return false;
            }
            bitmap = new Bitmap(image);
            bitmapHighLighted = new Bitmap(highlighted);
            return true;
        }

        /// <summary>
        /// Shows the picture and puts the LEDs, lit, at their locations.
        /// </summary>
        protected void InitializeBase(int ledCount)
        {
            pictureBox.Image = bitmap;
            pictureBox.MouseEnter += (sender, e) => pictureBox.Image = bitmapHighLighted;
            pictureBox.MouseLeave += (sender, e) => pictureBox.Image = bitmap;
            for (int i = 0; i < ledCount; i++)
            {
                leds[i].Location = ledLocations[i];
                leds[i].BackColor = Color.LimeGreen;
                leds[i].BringToFront();
            }
        }

        /// <summary>
        /// Shows the instrument on the LEDs: the first is Ok while it is connected and Off when
        /// not; the second shows its status's LedState as the front panel's LED does (Off for an
        /// unknown state, Safe when not connected). ledState is null when it is not connected.
        /// </summary>
        public void ShowStatus(string ledState)
        {
            LED.Mode mode = LED.Mode.Safe;
            if (ledState != null && !Enum.TryParse(ledState, true, out mode))
            {
                mode = LED.Mode.Off;
            }
            leds[0].BackColor = CompactUtilities.LEDStatusControl.Colors[(int)(ledState != null ? LED.Mode.Ok : LED.Mode.Off)];
            leds[1].BackColor = CompactUtilities.LEDStatusControl.Colors[(int)mode];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
