// Stand-in for the Windows API Code Pack's CommandLink control: a button that shows its text with
// a note (NoteText) below it. Written from its caller, the pump maintenance wizard.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Controls.WindowsForms
{
    public class CommandLink : Button
    {
        private string noteText = "";

        public CommandLink()
        {
            TextAlign = ContentAlignment.TopLeft;
            Font = new Font(Font.FontFamily, 11f);
        }

        /// <summary>
        /// The note shown below the button's text.
        /// </summary>
        public string NoteText
        {
            get { return noteText; }
            set { noteText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font note = new Font(Font.FontFamily, 8.25f))
            {
                TextRenderer.DrawText(e.Graphics, noteText, note, new Rectangle(8, Height / 2, Width - 16, Height / 2 - 4),
                    Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
            }
        }
    }
}
