using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The console's tool bar: one button per ToolButton, named as the member, disabled until the
    /// console enables it. The host gives it an ImageList for the button images.
    /// </summary>
    public class ConsoleToolBar : ToolStrip
    {
        public enum ToolButton
        {
            Prime,
            Flow
        }

        /// <summary>
        /// A button was clicked.
        /// </summary>
        public event EventHandler<ToolButtonEventArgs> ButtonClick;

        public ConsoleToolBar()
        {
            foreach (ToolButton button in Enum.GetValues(typeof(ToolButton)))
            {
                ToolButton clicked = button;
                ToolStripButton item = new ToolStripButton(button.ToString());
                item.Name = button.ToString();
                item.Enabled = false;
                item.Click += (sender, e) => ButtonClick?.Invoke(this, new ToolButtonEventArgs(clicked));
                Items.Add(item);
            }
        }

        public void EnableButton(ToolButton button, bool enable)
        {
            Items[button.ToString()].Enabled = enable;
        }

        /// <summary>
        /// Shows the image of the ImageList at the index on the button.
        /// </summary>
        public void SetButtonImage(ToolButton button, int imageIndex)
        {
            Items[button.ToString()].ImageIndex = imageIndex;
        }
    }

    public class ToolButtonEventArgs : EventArgs
    {
        public ToolButtonEventArgs(ConsoleToolBar.ToolButton button)
        {
            Button = button;
        }

        public ConsoleToolBar.ToolButton Button { get; private set; }
    }
}
