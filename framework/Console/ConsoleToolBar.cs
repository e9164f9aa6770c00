using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The console's tool bar: one button per ToolButton, named as the member, disabled until the
    /// console enables it (Prime and Flow); or a plot's tool bar of the buttons given, enabled. The
    /// host gives it an ImageList for the button images.
    /// </summary>
    public class ConsoleToolBar : ToolStrip
    {
        public enum ToolButton
        {
            Prime,
            Flow,
            RealTime,
            FullView,
            UnZoom
        }

        /// <summary>
        /// What a toggle button shows: that clicking it excludes (pressed) or includes.
        /// </summary>
        public enum ToolButtonImage
        {
            Exclude,
            Include
        }

        public delegate void ToolButtonDelegate(object sender, EventArgs e);

        /// <summary>
        /// A button was clicked.
        /// </summary>
        public event EventHandler<ToolButtonEventArgs> ButtonClick;

        public ConsoleToolBar() : this(new ToolButton[] { ToolButton.Prime, ToolButton.Flow }, false)
        {
        }

        /// <summary>
        /// A vertical tool bar of the buttons given, enabled, to place on a form of the size given.
        /// </summary>
        public ConsoleToolBar(System.Drawing.Size size, ToolButton[] buttons) : this(buttons, true)
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            MaximumSize = size;
        }

        private ConsoleToolBar(ToolButton[] buttons, bool enabled)
        {
            foreach (ToolButton button in buttons)
            {
                ToolButton clicked = button;
                ToolStripButton item = new ToolStripButton(button.ToString());
                item.Name = button.ToString();
                item.Enabled = enabled;
                item.Click += (sender, e) =>
                {
                    ToolButtonDelegate handler = item.Tag as ToolButtonDelegate;
                    if (handler != null)
                    {
                        handler(this, e);
                    }
                    ButtonClick?.Invoke(this, new ToolButtonEventArgs(clicked));
                };
                Items.Add(item);
            }
        }

        /// <summary>
        /// Calls the handler when the button is clicked.
        /// </summary>
        public void SetButtonDelegate(ToolButton button, ToolButtonDelegate handler)
        {
            Items[button.ToString()].Tag = handler;
        }

        public void SetButtonImage(ToolButton button, ToolButtonImage image)
        {
            ((ToolStripButton)Items[button.ToString()]).Checked = image == ToolButtonImage.Exclude;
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
