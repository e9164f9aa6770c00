using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// How a controller control paints its background.
    /// </summary>
    public enum BackgroundStyleType
    {
        /// <summary>Filled with its BackColor.</summary>
        Opaque,
        /// <summary>Shows the parent's background.</summary>
        Transparent,
        /// <summary>Filled with its BackColor, without depth.</summary>
        Flat,
        /// <summary>Filled with its BackColor, with a frame.</summary>
        Framed
    }

    /// <summary>
    /// Font of a controller control. Bold, Italic, Underline and Strikeout are the font styles;
    /// the named kinds choose a size and weight.
    /// </summary>
    [Flags]
    public enum FontStyleType
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
        Transparency = 0x10,
        Book = 0x20,
        Medium = 0x40,
        Heavy = 0x80,
        Double = 0x100,
        Title = 0x200,
        Label = 0x400,
        Value = 0x800,
        Normal = 0x1000,
        Unspecified = 0x2000,
        BoldItalic = Bold | Italic
    }

    /// <summary>
    /// What a status LED shows; the values are the selections that the page status sends.
    /// </summary>
    public enum LEDState
    {
        Off = 0,
        Safe = 1,
        Ok = 2,
        Running = 3,
        Error = 4
    }

    /// <summary>
    /// An entry control with its place (column X, row Y) in the page's entry grid.
    /// </summary>
    public interface IGridControl
    {
        Point ControlTabIndex { get; set; }
    }

    /// <summary>
    /// What the controller controls share: their background and font styles, their place in the
    /// page's entry grid, and whether the user may edit them now.
    /// </summary>
    public static class ControllerStyle
    {
        public static void ApplyBackStyle(Control control, BackgroundStyleType style)
        {
            if (style == BackgroundStyleType.Transparent)
            {
                control.BackColor = Color.Transparent;
            }
        }

        public static void ApplyFontStyle(Control control, FontStyleType style)
        {
            FontStyle font = (FontStyle)((int)style & 0x0F);
            float size = control.Font.Size;
            if ((style & (FontStyleType.Heavy | FontStyleType.Title)) != 0)
            {
                font |= FontStyle.Bold;
            }
            if ((style & (FontStyleType.Title | FontStyleType.Double)) != 0)
            {
                size = Control.DefaultFont.Size * 1.25f;
            }
            control.Font = new Font(control.Font.FontFamily, size, font);
        }

        /// <summary>
        /// Makes the entry controls of a page tab stops in the order of their grid positions:
        /// row (Y) first, then column (X).
        /// </summary>
        public static void OrderTabs(Control root)
        {
            foreach (Control control in root.Controls)
            {
                IGridControl grid = control as IGridControl;
                if (grid != null)
                {
                    control.TabIndex = grid.ControlTabIndex.Y * 16 + grid.ControlTabIndex.X;
                    control.TabStop = true;
                }
                OrderTabs(control);
            }
        }

        /// <summary>
        /// A control may be edited on a wizard page, on a pump component, or on a page that is in
        /// editing.
        /// </summary>
        public static bool CanEdit(Control control)
        {
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                if (c is WizardPageControl || c is APumpComponent)
                {
                    return true;
                }
                UpdatingPageControl page = c as UpdatingPageControl;
                if (page != null)
                {
                    return page.Editing;
                }
            }
            return false;
        }

        /// <summary>
        /// Paints the frame of a framed control.
        /// </summary>
        public static void PaintFrame(Control control, BackgroundStyleType style, Graphics g)
        {
            if (style == BackgroundStyleType.Framed)
            {
                ControlPaint.DrawBorder(g, control.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }
    }
}
