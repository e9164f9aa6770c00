/*
 * Shows a diagnostic report in a non-modal window and prints it when asked. The static Print
 * builds the form through the private constructor, which keeps the report, the optional image and
 * one monospace font that both the text box and the page handler use. The Print button opens a
 * printer dialog; on OK the page handler draws the title, a blank line, the report and then the
 * image below the text, inside the page margins. Errors while printing are logged and shown in a
 * message box instead of leaving the click handler.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Prints a diagnostic's report: a window shows the report (its title, its text in a fixed-pitch
    /// font and an optional image), and its Print button sends it to a printer the user picks.
    /// </summary>
    public class ReportPrinter : Form
    {
        private readonly string report;
        private readonly Image image;
        private readonly Font font = new Font(FontFamily.GenericMonospace, 9f);

        private ReportPrinter(string title, string report, Image image)
        {
            this.report = report;
            this.image = image;
            Text = title;
            // The window is 200 pixels taller when there is an image, which makes room for the
            // picture box laid out at y 394 with a height of 200.
            ClientSize = new Size(620, image != null ? 640 : 440);
            TextBox text = new TextBox();
            text.Name = "reportTextBox";
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Vertical;
            text.Font = font;
            text.Text = report;
            text.TabStop = false;
            text.SetBounds(8, 8, 604, 380);
            Button print = new Button();
            print.Name = "printButton";
            print.Text = "&Print...";
            // The buttons sit 36 pixels above the bottom of the client area, so they land at y 404
            // without an image and at y 604 with one, below the picture.
            print.SetBounds(456, ClientSize.Height - 36, 75, 26);
            print.Click += (sender, e) => PrintReport();
            Button close = new Button();
            close.Name = "closeButton";
            close.Text = "Close";
            close.SetBounds(537, ClientSize.Height - 36, 75, 26);
            close.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { text, print, close });
            if (image != null)
            {
                PictureBox picture = new PictureBox();
                picture.Name = "reportPictureBox";
                picture.Image = image;
                picture.SizeMode = PictureBoxSizeMode.Zoom;
                picture.SetBounds(8, 394, 604, 200);
                Controls.Add(picture);
            }
        }

        /// <summary>
        /// Shows the report of a form's diagnostic, ready to print.
        /// </summary>
        public static void Print(Form owner, string title, string report, Image image)
        {
            new ReportPrinter(title, report, image).Show(owner);
        }

        private void PrintReport()
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (PrintDialog dialog = new PrintDialog())
                {
                    document.DocumentName = Text;
                    document.PrintPage += (sender, e) =>
                    {
                        RectangleF area = e.MarginBounds;
                        // Only one page is drawn, because HasMorePages is never set; DrawString
                        // wraps the text to the width of the margin rectangle.
                        e.Graphics.DrawString(Text + "\r\n\r\n" + report, font, Brushes.Black, area);
                        if (image != null)
                        {
                            SizeF size = e.Graphics.MeasureString(Text + "\r\n\r\n" + report, font, (int)area.Width);
                            // The image height is the smaller of the space left under the text and
                            // the height that keeps the image's aspect ratio at full margin width.
                            // For example, a 650 by 900 area with 300 of text and a 400 by 200
                            // image gives min(600, 325) = 325, drawn 650 wide; Math.Max(1, ...)
                            // keeps an empty image from dividing by zero.
                            float height = Math.Min(area.Height - size.Height, area.Width * image.Height / Math.Max(1, image.Width));
                            e.Graphics.DrawImage(image, area.Left, area.Top + size.Height, height * image.Width / Math.Max(1, image.Height), height);
                        }
                    };
                    dialog.Document = document;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        document.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                font.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
