// Stand-in for the client's framework (O.BizControl.BaseControl): a label beside a numeric box with a unit on the right.
using System;
using System.Drawing;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    public class OLabelNumericUpDown : UserControl, IHSValidating
    {
        // A numeric box whose spin buttons do nothing while it is read-only; ShowValue rewrites its text (the format changed).
        private sealed class NumBox : NumericUpDown
        {
            public override void UpButton() { if (!ReadOnly) base.UpButton(); }
            public override void DownButton() { if (!ReadOnly) base.DownButton(); }
            public void ShowValue() => UpdateEditText();
        }

        private readonly NumBox box = new NumBox { Minimum = 0, Maximum = 99999999999m };
        private readonly Label label;
        private readonly Label unit = new Label { Width = 24, TextAlign = ContentAlignment.MiddleLeft };

        public OLabelNumericUpDown()
        {
            label = Labeled.Build(this, box, unit);
            box.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            box.ShowValue();
        }

        public event EventHandler ValueChanged;
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        // Setting clamps to Minimum..Maximum.
        public decimal Value { get => box.Value; set => box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value)); }
        public decimal Increment { get => box.Increment; set => box.Increment = value; }
        public decimal Maximum { get => box.Maximum; set => box.Maximum = value; }
        public int DecimalPlaces { get => box.DecimalPlaces; set { box.DecimalPlaces = Math.Max(0, Math.Min(28, value)); box.ShowValue(); } }
        public bool ThousandsSeparator { get => box.ThousandsSeparator; set { box.ThousandsSeparator = value; box.ShowValue(); } }
        public bool ReadOnly { get => box.ReadOnly; set => box.ReadOnly = value; }
        public string LabelText { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }
        public int LabelUnitWidth { get => unit.Width; set => unit.Width = value; }
        public string NumericUpDownUnit { get => unit.Text; set => unit.Text = value; }
        public bool MaxAllow { get; set; }
        public string ErrorMessage { get; set; }
        public NumericRangeType DataRangeType { get; set; }

        public SaleStyle SaleStype
        {
            set => box.BackColor = value == SaleStyle.Buy ? Color.FromArgb(255, 232, 232)
                : value == SaleStyle.Sale ? Color.FromArgb(228, 238, 255) : SystemColors.Window;
        }

        public void Clear() => Value = 0;
        public double ToDouble() => (double)Value;
        public long ToInt64() => decimal.ToInt64(Value);
        public void RaiseHSValidating(HSValidatingEventArgs e) => HSValidating?.Invoke(this, e);
    }
}
