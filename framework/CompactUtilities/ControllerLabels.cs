using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// A fixed text of a page (a caption or units).
    /// </summary>
    public class ControllerLabel : Label
    {
        private BackgroundStyleType backStyle;
        private FontStyleType fontStyle;

        public ControllerLabel()
        {
        }

        public ControllerLabel(IContainer container)
        {
            container.Add(this);
        }

        public BackgroundStyleType BackStyle
        {
            get { return backStyle; }
            set
            {
                backStyle = value;
                ControllerStyle.ApplyBackStyle(this, value);
                Invalidate();
            }
        }

        public FontStyleType FontStyle
        {
            get { return fontStyle; }
            set
            {
                fontStyle = value;
                ControllerStyle.ApplyFontStyle(this, value);
            }
        }

        /// <summary>
        /// Whether the page status may change the text.
        /// </summary>
        public bool UpdateText { get; set; }

        /// <summary>
        /// Draws the text on one line, even where the line is taller than the label (the pages
        /// are laid out tightly).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int align = (int)TextAlign;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = (align & 0x444) != 0 ? StringAlignment.Far : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = align >= 0x100 ? StringAlignment.Far : align >= 0x10 ? StringAlignment.Center : StringAlignment.Near;
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
            ControllerStyle.PaintFrame(this, backStyle, e.Graphics);
        }
    }

    /// <summary>
    /// A value that the instrument reports; shown in red while the status marks it as an error.
    /// </summary>
    public class ControllerReadbackLabel : ControllerLabel
    {
        private bool error;
        private Color normalColor;

        public ControllerReadbackLabel(IContainer container) : base(container)
        {
        }

        public bool Error
        {
            get { return error; }
            set
            {
                if (value != error)
                {
                    if (value)
                    {
                        normalColor = ForeColor;
                    }
                    error = value;
                    ForeColor = value ? Color.Red : normalColor;
                }
            }
        }
    }

    /// <summary>
    /// A value that the user can enter while its page is edited: a click opens an entry box; a
    /// number within Minimum and Maximum is taken, rounded to Precision decimals, and raises
    /// ValueChanged. The readback labels that it holds are not shown.
    /// </summary>
    public class ControllerWritableLabel : ControllerLabel, IGridControl
    {
        public delegate void ValueChangedEventHandler(object sender, ValueEventArgs e);

        public class ValueEventArgs : EventArgs
        {
        }


        public event ValueChangedEventHandler ValueChanged;

        public double Maximum { get; set; } = double.MaxValue;

        public double Minimum { get; set; } = double.MinValue;

        public int Precision { get; set; }

        /// <summary>
        /// A value outside the range that is still taken (NaN: none).
        /// </summary>
        public double RangeExceptionValue { get; set; } = double.NaN;

        public bool ZeroIsOff { get; set; }

        public Point ControlTabIndex { get; set; }

        public string Value
        {
            get { return Text; }
            set { ForceText(value); }
        }

        /// <summary>
        /// Shows a value without raising ValueChanged; a number is shown with Precision decimals.
        /// </summary>
        public void ForceText(string text)
        {
            double value;
            Text = double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? Format(value) : text;
        }

        /// <summary>
        /// Takes a value that the user entered; false when it is not a number within the range.
        /// </summary>
        public bool EnterValue(string text)
        {
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                return false;
            }
            value = Math.Round(value, Precision);
            if ((value < Minimum || value > Maximum) && !value.Equals(RangeExceptionValue))
            {
                return false;
            }
            Text = Format(value);
            if (ValueChanged != null)
            {
                ValueChanged(this, new ValueEventArgs());
            }
            return true;
        }

        private string Format(double value)
        {
            return value.ToString("F" + Precision, CultureInfo.CurrentCulture);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Visible = false;
            base.OnControlAdded(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ControllerStyle.CanEdit(this) && Parent != null)
            {
                BeginEdit();
            }
        }

        private void BeginEdit()
        {
            TextBox box = new TextBox();
            box.Text = Text;
            box.Bounds = new Rectangle(Left, Top, Math.Max(Width, 48), Height);
            box.Font = Font;
            Control parent = Parent;
            parent.Controls.Add(box);
            box.BringToFront();
            box.Focus();
            box.SelectAll();
            bool done = false;
            Action<bool> end = accept =>
            {
                if (!done)
                {
                    done = true;
                    if (accept)
                    {
                        EnterValue(box.Text);
                    }
                    parent.BeginInvoke((Action)(() => { parent.Controls.Remove(box); box.Dispose(); }));
                }
            };
            box.KeyDown += (s, k) =>
            {
                if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape)
                {
                    end(k.KeyCode == Keys.Enter);
                }
            };
            box.LostFocus += (s, k) => end(true);
        }
    }

    /// <summary>
    /// One of a list of items (valve positions); Selection is the 0-based index of the item
    /// shown. While its page is edited a click offers the items, and a choice raises
    /// ValueChanged with the chosen index.
    /// </summary>
    public class ControllerSelectorLabel : ControllerLabel, IGridControl
    {
        public delegate void ValueChangedEventHandler(object sender, ValueEventArgs e);

        public class ValueEventArgs : EventArgs
        {
            public ValueEventArgs(object value)
            {
                Value = value;
            }

            public object Value { get; private set; }
        }

        /// <summary>
        /// The items; the label shows the selected one as they change.
        /// </summary>
        public class ItemCollection : Collection<string>
        {
            private readonly ControllerSelectorLabel owner;

            internal ItemCollection(ControllerSelectorLabel owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, string item)
            {
                base.InsertItem(index, item);
                owner.ShowSelection();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.ShowSelection();
            }
        }

        private readonly ItemCollection items;
        private int selection;

        public event ValueChangedEventHandler ValueChanged;

        public ControllerSelectorLabel(IContainer container) : base(container)
        {
            items = new ItemCollection(this);
        }

        public ItemCollection Items
        {
            get { return items; }
        }

        public int Selection
        {
            get { return selection; }
            set
            {
                selection = value;
                ShowSelection();
            }
        }

        public Point ControlTabIndex { get; set; }

        /// <summary>
        /// Takes the item that the user chose.
        /// </summary>
        public void Choose(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                Selection = index;
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ValueEventArgs(index));
                }
            }
        }

        private void ShowSelection()
        {
            Text = (selection >= 0 && selection < items.Count) ? items[selection] : string.Empty;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ControllerStyle.CanEdit(this) && items.Count > 0)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                for (int i = 0; i < items.Count; i++)
                {
                    int index = i;
                    menu.Items.Add(items[i], null, (s, a) => Choose(index));
                }
                menu.Show(this, new Point(0, Height));
            }
        }
    }
}
