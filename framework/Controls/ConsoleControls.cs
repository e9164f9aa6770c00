using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.Controls
{
    /// <summary>
    /// Background of a console control in the console's colour scheme.
    /// </summary>
    public enum BackgroundStyleType
    {
        DimBackground,
        EditableField,
        BlankableField,
        HighlightedBackground
    }

    /// <summary>
    /// Font of a console control in the console's scheme.
    /// </summary>
    public enum FontStyleType
    {
        Value,
        BoldValue,
        ControlTitle,
        CounterValue
    }

    public class ConsoleButton : Button, ISupportInitialize
    {
        public BackgroundStyleType ConsoleBackStyle { get; set; }
        public FontStyleType ConsoleFontStyle { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }
        public string ToolTip { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ConsoleCheckBox : CheckBox, ISupportInitialize
    {
        public bool HasError { get; set; }
        public string ToolTip { get; set; }
        public BackgroundStyleType ConsoleBackStyle { get; set; }
        public FontStyleType ConsoleFontStyle { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A label that shows a text or value of the console.
    /// </summary>
    public class ConsoleLabel : Label, ISupportInitialize
    {
        public enum NumericFormatEnum
        {
            Scientific
        }

        public BackgroundStyleType ConsoleBackStyle { get; set; }
        public FontStyleType ConsoleFontStyle { get; set; }
        public int DecimalPlaces { get; set; }
        public NumericFormatEnum NumericFormat { get; set; }
        public bool WordWrap { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A box for a number from Minimum to Maximum, shown in the current culture. HasError is set
    /// while the text is no such number.
    /// </summary>
    public class ConsoleTextBox : TextBox, ISupportInitialize
    {
        public enum InitializationTypeEnum
        {
            Setpoint
        }

        private float minimum = float.MinValue;
        private float maximum = float.MaxValue;
        private float value;

        public BackgroundStyleType ConsoleBackStyle { get; set; }
        public FontStyleType ConsoleFontStyle { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }
        public string ToolTip { get; set; }
        public InitializationTypeEnum InitializationType { get; set; }
        public bool OffIsZero { get; set; }
        public object ValidationElement { get; set; }
        public string ValidationSchema { get; set; }
        public string ValidationXPath { get; set; }

        public bool IsBlank
        {
            get { return Text.Trim().Length == 0; }
        }

        public float Minimum
        {
            get { return minimum; }
            set { minimum = value; Check(); }
        }

        public float Maximum
        {
            get { return maximum; }
            set { maximum = value; Check(); }
        }

        /// <summary>
        /// The number shown; while the text has an error, the last number that was valid or set.
        /// </summary>
        public float Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// The value written in the invariant culture ("5.0").
        /// </summary>
        public string InvariantText
        {
            get { return value.ToString(CultureInfo.InvariantCulture); }
            set { Value = float.Parse(value, CultureInfo.InvariantCulture); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Check();
            base.OnTextChanged(e);
        }

        private void Check()
        {
            float number;
            HasError = !float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) || number < minimum || number > maximum;
            if (!HasError)
            {
                value = number;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
