/*
 * Builds the control-panel picture of the QSM module. Designer code creates a main picture box and
 * two LED picture boxes, and the module-name constructor hands them to the InstrumentImage base
 * along with a normal and a highlighted bitmap. The bitmaps come from LoadImagesFromUIAssy when it
 * succeeds, and otherwise from this assembly's own embedded resources.
 */
using System;
using System.Text;
using System.Drawing;
using Talrelor.DALLENOR;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// This class is used to show the instrument image used in control panel.
    /// </summary>
    public class QSMInstrumentImage : InstrumentImage
    {
        /// <summary>
        /// Stack position passed to the base constructor by every module-name instance; nothing in
        /// this class changes it from 0.
        /// </summary>
        private static int defaultStackPosition = 0;
        private PictureBox qsmPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;


        /// <summary>
        /// Designer components container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public QSMInstrumentImage() : base()
        {
            // Only the designer controls are built here, and failures go to TraceLog instead of
            // propagating; no bitmaps, LEDs or tooltip are set.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Constructor to intialize all the components in this class.
        /// </summary>
        /// <param name="moduleName">The name of the module</param>
        public QSMInstrumentImage(string moduleName):base(moduleName,StackLocation.Analog,defaultStackPosition)
        {
            // InitializeComponent must run first, because qsmPictureBox and both LED boxes stay
            // null until it creates them.
            InitializeComponent();
            this.pictureBox = qsmPictureBox;

            ToolTipText = Resources.GetString("AcquityQSMName");

            string bitmapFilePath = "Talrelor.ACQUITY.Images.QSM.gif";
            string bitmapHighlightedFilePath = "Talrelor.ACQUITY.Images.QSMglow.gif";

            // On a false return the same two names are read from this assembly's manifest
            // resources. A missing name gives a null stream, and the Bitmap constructor then
            // throws out of this constructor.
            if (!LoadImagesFromUIAssy(bitmapFilePath, bitmapHighlightedFilePath))
            {
                Assembly assy = this.GetType().Assembly;
                System.IO.Stream stream
                    = assy.GetManifestResourceStream(bitmapFilePath);
                this.bitmap = new Bitmap(stream);

                stream
                    = assy.GetManifestResourceStream(bitmapHighlightedFilePath);
                this.bitmapHighLighted = new Bitmap(stream);
            }

            // Each LED box and its designer-set location share an index, so both arrays keep the
            // same order; InitializeBase receives 2, their length.
            leds = new PictureBox[] { this.ledPictureBox1, this.ledPictureBox2 };
            this.ledLocations =
                new Point[] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };

            InitializeBase(2);
        }

        /// <summary>
        /// This method is used to clean up all the resources used and notify the system of the desire to release unmanaged resources
        /// </summary>
        /// <param name="disposing">Speified whether to release both managed and unmanaged resources </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }

                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QSMInstrumentImage));
            this.qsmPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.qsmPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // qsmPictureBox
            // 
            resources.ApplyResources(this.qsmPictureBox, "qsmPictureBox");
            this.qsmPictureBox.Name = "qsmPictureBox";
            this.qsmPictureBox.TabStop = false;
            // 
            // ledPictureBox1
            // 
            resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.TabStop = false;
            // 
            // ledPictureBox2
            // 
            resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.TabStop = false;
            // 
            // QSMInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.qsmPictureBox);
            this.Name = "QSMInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.qsmPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
