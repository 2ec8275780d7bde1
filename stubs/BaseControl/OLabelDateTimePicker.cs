// Stand-in for the client's framework (O.BizControl.BaseControl): a label beside a date picker, with an optional lock.
using System;
using System.Windows.Forms;

namespace O.BizControl.BaseControl
{
    public class OLabelDateTimePicker : UserControl
    {
        private readonly DateTimePicker picker = new DateTimePicker();
        private readonly LockToggle lockToggle = new LockToggle();
        private readonly Label label;

        public OLabelDateTimePicker()
        {
            label = Labeled.Build(this, picker, lockToggle);
            picker.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            lockToggle.CheckedChanged += (s, e) => LockedChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ValueChanged;
        public event EventHandler LockedChanged;

        public string LabelText { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }
        public string CustomFormat { get => picker.CustomFormat; set => picker.CustomFormat = value; }
        public DateTimePickerFormat Format { get => picker.Format; set => picker.Format = value; }
        public bool EnableLockMode { get => lockToggle.Visible; set => lockToggle.Visible = value; }
        public bool IsLocked { get => lockToggle.Checked; set => lockToggle.Checked = value; }
        public bool AllowEmpty { get; set; }
        public DateTime NullValue { get; set; }
        public int Radius { get; set; }
        public DateTime Today { get; set; }

        public DateTime MinDate
        {
            get => picker.MinDate;
            set
            {
                value = Fit(value);
                if (value > picker.MaxDate) picker.MaxDate = value;
                picker.MinDate = value;
                if (picker.Value < value) picker.Value = value;
            }
        }

        public DateTime MaxDate
        {
            get => picker.MaxDate;
            set
            {
                value = Fit(value);
                if (value < picker.MinDate) picker.MinDate = value;
                picker.MaxDate = value;
                if (picker.Value > value) picker.Value = value;
            }
        }

        // Setting clamps to MinDate..MaxDate.
        public DateTime Value
        {
            get => picker.Value;
            set => picker.Value = value < picker.MinDate ? picker.MinDate : value > picker.MaxDate ? picker.MaxDate : value;
        }

        public int DateIntegerValue => picker.Value.Year * 10000 + picker.Value.Month * 100 + picker.Value.Day;

        private static DateTime Fit(DateTime d) =>
            d < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : d > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : d;
    }
}
