using System.Windows.Forms;

namespace Talrelor.DALLENOR.CommonForms
{
    /// <summary>
    /// The console's message box, with the icon of its kind of message.
    /// </summary>
    public static class DallenorMessageBox
    {
        public enum MessageType
        {
            ERROR
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Error);
        }
    }
}
