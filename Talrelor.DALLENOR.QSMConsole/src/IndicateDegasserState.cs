using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using Crownwood.DotNetMagic.Common;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// This class is used to return and set the image associated
    ///  to the degasser state change.
    /// </summary>
    public class IndicateDegasserState
    {
        /// <summary>
        /// returns the picture box for the degasser state.
        /// </summary>
        public PictureBox DegasserStatePictureBox { get; private set; }

        /// <summary>
        /// returns the bitmap image for the current state = Running.
        /// </summary>
        public Bitmap DegasserRunningBmp { get; private set; }

        /// <summary>
        /// returns the bitmap image for the current state = Warning.
        /// </summary>
        public Bitmap DegasserWarningBmp { get; private set; }

        /// <summary>
        /// returns the tool tip handler
        /// </summary>
        public ToolTip DegasserStateToolTip { get; private set; }

        /// <summary>
        /// returns the timer handler for the degasser
        /// </summary>
        public System.Timers.Timer DegasserImageTimer { get; private set; }

        /// <summary>
        /// Stays null until the constructor's resource lookup succeeds; the getter then falls back
        /// to the built-in English text.
        /// </summary>
        string degasserStateWarningResource = null;
        /// <summary>
        /// Recommended state message
        /// </summary>
        public string DegasserStateWarningResource
        {
            get
            {
                // If the lookup failed or threw in the constructor, the fallback keeps the
                // comparison in DisplayDegasserState meaningful.
                if (degasserStateWarningResource == null)
                {
                    return
                        "Running the Degasser Health Check is recommended.";
                }
                else
                {
                    return
                        degasserStateWarningResource;
                }
            }
            private set
            {
                degasserStateWarningResource = value;
            }
        }

        string degasserStateRunningResource = null;
        /// <summary>
        /// running state message
        /// </summary>
        public string DegasserStateRunningResource
        {
            get
            {
                if (degasserStateRunningResource == null)
                {
                    return
                        "Degasser Health Check running.";
                }
                else
                {
                    return
                        degasserStateRunningResource;
                }
            }
            private set
            {
                degasserStateRunningResource = value;
            }
        }

        /// <summary>
        /// Gets current blinker counter.
        /// </summary>
        public int BlinkCounter { get; private set; }

        /// <summary>
        /// Interval in milliseconds between visibility toggles while blinking.
        /// </summary>
        private const int blinkTime = 500;
        /// <summary>
        /// returns blink time
        /// </summary>
        public int BlinkTime
        {
            get
            {
                return blinkTime;
            }
        }

        /// <summary>
        /// Interval in milliseconds between bursts of blinking, five minutes.
        /// </summary>
        private const int pauseBlinkTime = 300000;
        /// <summary>
        /// returns pause time before blinker pauses
        /// </summary>
        public int PauseBlinkTime
        {
            get
            {
                return pauseBlinkTime;
            }
        }

        /// <summary>
        /// set the application resources and status timer 
        /// </summary>
        /// <param name="pictureBox">display picture</param>
        /// <param name="container">container in which the component is placed</param>
        public IndicateDegasserState(PictureBox pictureBox, System.ComponentModel.IContainer container = null)
        {
            try
            {
                DegasserStatePictureBox = pictureBox;

                // With a container the tooltip is disposed together with it; otherwise this class
                // holds the only reference.
                DegasserStateToolTip = container == null ? new ToolTip() : new ToolTip(container);

                DegasserStateToolTip.BackColor = Color.White;
                DegasserStateToolTip.IsBalloon = true;
                DegasserStateToolTip.ShowAlways = true;

                DegasserImageTimer = new System.Timers.Timer();
                // System.Timers.Timer raises Elapsed on a worker thread unless a
                // SynchronizingObject is set: the picture box's thread runs each tick.
                DegasserImageTimer.SynchronizingObject = pictureBox;
                DegasserImageTimer.Elapsed += new ElapsedEventHandler(DegasserImageTimer_Elapsed);

                DegasserRunningBmp = ResourceHelper.LoadBitmap("Talrelor.ACQUITY.CommonForms",
                   "Talrelor.ACQUITY.Images.112_RefreshArrow_Blue_16x16_72.png", new Point(0, 0));

                DegasserWarningBmp = ResourceHelper.LoadBitmap("Talrelor.ACQUITY.CommonForms",
                    "Talrelor.ACQUITY.Images.109_AllAnnotations_Warning_16x16_72.png", new Point(0, 0));

                // The instrument reports its state as localized enumeration text, so these strings
                // must come from the same enumeration for the equality checks to match.
                DegasserStateWarningResource = Resources.GetICSEnumeration("tDegasserHealthCheckState",
                        "DegasserHealthCheckStateRecommended_2");

                DegasserStateRunningResource = Resources.GetICSEnumeration("tDegasserHealthCheckState",
                    "DegasserHealthCheckStatePoweringUp_0");
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// sets the degasser state image.
        /// </summary>
        /// <param name="degasserStateFromInstrument"></param>
        public void DisplayDegasserState(string degasserStateFromInstrument)
        {
            try
            {
                // Matching is by exact string equality; any other text, including null, hides the
                // indicator and stops blinking.
                if (degasserStateFromInstrument == DegasserStateWarningResource)
                {
                    // The warning state is the only one that blinks; the running state shows a
                    // steady image.
                    SetDegasserImage(DegasserWarningBmp, true, true);

                    DegasserStateToolTip.SetToolTip(DegasserStatePictureBox, Resources.GetString("Tooltip_DegasserStateCheck"));
                }
                else if (degasserStateFromInstrument == DegasserStateRunningResource)
                {
                    SetDegasserImage(DegasserRunningBmp, true);

                    DegasserStateToolTip.SetToolTip(DegasserStatePictureBox, Resources.GetString("Tooltip_DegasserStateRunning"));
                }
                else
                {
                    SetDegasserImage(null, false, false);

                    // Hiding the tooltip does not remove its text from the picture box.
                    DegasserStateToolTip.Hide(DegasserStatePictureBox);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// sets the blink.
        /// </summary>
        /// <param name="shouldBlink">enables display to blink when set to true.</param>
        private void BlinkDegasserImage(bool shouldBlink)
        {
            if (shouldBlink)
            {
                // Starting at 2 rather than 0 makes the first burst four toggles, two blinks,
                // before the first pause.
                BlinkCounter = 2;
                DegasserImageTimer.Interval = blinkTime;

                // Restarting from any earlier state resets the timer to the short interval, so a
                // repeated warning begins a new short burst.
                DegasserImageTimer.Start();
            }
            else
            {
                // Stopping leaves Visible as last set by SetDegasserImage, not by the last toggle.
                if (DegasserImageTimer.Enabled)
                {
                    DegasserImageTimer.Stop();
                }
            }
        }

        /// <summary>
        /// sets the degasser picture box visibilty and image.
        /// </summary>
        /// <param name="image">Bitmap image of picture displayed.</param>
        /// <param name="imageVisibility">visibity of picture box - true for visible and false for non-visble</param>
        /// <param name="shouldBlink">Indicates if the image should blink or not</param>
        private void SetDegasserImage(Bitmap image, bool imageVisibility, bool shouldBlink = false)
        {
            // A hidden picture box never blinks, whatever the caller asked.
            shouldBlink = imageVisibility == true ? shouldBlink : false;

            DegasserStatePictureBox.Image = image;
            DegasserStatePictureBox.Visible = imageVisibility;

            // Image and visibility are set before the timer starts so the first toggle acts on the
            // new state.
            BlinkDegasserImage(shouldBlink);
        }

        /// <summary>
        /// handles the timer elpased event
        /// </summary>
        /// <param name="sender">timer being tested</param>
        /// <param name="e"></param>
        private void DegasserImageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Toggles while the counter is below 6. Later bursts start from 0, so they run six
                // toggles; the first starts from 2 and runs four. Both counts are even, so the
                // picture is visible again when each pause begins.
                if (BlinkCounter < 6)
                {
                    // Setting Interval restarts the timer countdown; it is reset here because the
                    // previous tick may have left it at the pause length.
                    DegasserImageTimer.Interval = blinkTime;

                    DegasserStatePictureBox.Visible = !DegasserStatePictureBox.Visible;

                    BlinkCounter++;
                }
                else
                {
                    // After a burst the next tick comes in five minutes, and the counter restarts
                    // so that tick begins a full burst of six toggles.
                    DegasserImageTimer.Interval = pauseBlinkTime;
                    BlinkCounter = 0;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

    }
}
