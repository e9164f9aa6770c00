using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The older console library's number box. Unlike the newer one, Value is the number written
    /// even while it lies outside Minimum to Maximum (HasError is then set), so that the caller can
    /// refuse it; with no number written, it is negative infinity, below any Minimum.
    /// </summary>
    public class ConsoleTextBox : Talrelor.Controls.ConsoleTextBox
    {
        public new enum InitializationTypeEnum
        {
            TextBoxInitialzeDefault
        }

        public new InitializationTypeEnum InitializationType { get; set; }

        public int DecimalPlaces { get; set; }

        public new float Value
        {
            get
            {
                float number;
                return float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ? number : float.NegativeInfinity;
            }
            set { base.Value = value; }
        }
    }
}

namespace Talrelor.DALLENOR.CommonForms
{
    // The older console library's controls: the newer library's where it has them, else the plain
    // Windows Forms control.

    public class ConsoleLabel : Talrelor.Controls.ConsoleLabel
    {
    }

    public class ConsoleButton : Talrelor.Controls.ConsoleButton
    {
    }

    public class ConsoleCheckBox : Talrelor.Controls.ConsoleCheckBox
    {
    }

    public class ConsoleRadioButton : RadioButton
    {
    }

    public class ConsoleDropdown : ComboBox
    {
    }

    public class ConsoleGroupBox : GroupBox
    {
    }

    public class ConsoleTabControl : TabControl
    {
    }
}
