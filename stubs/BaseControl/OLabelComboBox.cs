// Stand-in for the client's framework (O.BizControl.BaseControl): a label beside a combo box of keyed items, with an optional lock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    public class OLabelComboBox : UserControl, IHSValidating
    {
        private readonly Label label;
        private readonly LockToggle lockToggle = new LockToggle();
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        private object dataSource;
        private string lastValue = "";
        private bool updating;

        public OLabelComboBox()
        {
            ComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            label = Labeled.Build(this, ComboBox, lockToggle);
            ComboBox.SelectedIndexChanged += (s, e) => CheckValueChanged();
            ComboBox.TextChanged += (s, e) => CheckValueChanged();
            lockToggle.CheckedChanged += (s, e) => LockedChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<ComboBoxValueChangedEventArgs> ValueChanged;
        public event EventHandler<HSValidatingEventArgs> HSValidating;
        public event EventHandler LockedChanged;

        public ComboBox ComboBox { get; }
        public string LabelText { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }
        public ComboBoxStyle DropDowStyle { get => ComboBox.DropDownStyle; set => ComboBox.DropDownStyle = value; }
        public int MaxLength { get => ComboBox.MaxLength; set => ComboBox.MaxLength = value; }
        public bool EnableLockMode { get => lockToggle.Visible; set => lockToggle.Visible = value; }
        public bool IsLocked { get => lockToggle.Checked; set => lockToggle.Checked = value; }

        // A list of strings (or any items): each item is keyed by its text.
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                var texts = (value as IEnumerable)?.Cast<object>().Select(o => o?.ToString() ?? "") ?? Enumerable.Empty<string>();
                SetItems(texts.Select(t => new KeyValuePair<string, string>(t, t)).ToList());
            }
        }

        public int ItemIndex
        {
            get => ComboBox.SelectedIndex;
            set => ComboBox.SelectedIndex = value >= 0 && value < ComboBox.Items.Count ? value : -1;
        }

        // The selected item's key; with an editable style, the text.
        public string Value
        {
            get
            {
                if (ComboBox.DropDownStyle != ComboBoxStyle.DropDownList) return ComboBox.Text;
                int i = ComboBox.SelectedIndex;
                return i >= 0 && i < items.Count ? items[i].Key : "";
            }
            set
            {
                int i = items.FindIndex(p => p.Key == value);
                if (ComboBox.DropDownStyle != ComboBoxStyle.DropDownList) ComboBox.Text = value ?? "";
                else if (i >= 0) ComboBox.SelectedIndex = i;
            }
        }

        // key → shown text; keeps the current key selected when it is still there, else selects nothing.
        public void SetItems(IEnumerable<KeyValuePair<string, string>> newItems)
        {
            string current = Value;
            updating = true;
            try
            {
                items.Clear();
                items.AddRange(newItems);
                ComboBox.BeginUpdate();
                ComboBox.Items.Clear();
                foreach (var p in items) ComboBox.Items.Add(p.Value);
                ComboBox.EndUpdate();
                if (ComboBox.DropDownStyle == ComboBoxStyle.DropDownList) ComboBox.SelectedIndex = items.FindIndex(p => p.Key == current);
                else ComboBox.Text = current;
            }
            finally { updating = false; }
            CheckValueChanged();
        }

        public void Clear()
        {
            ComboBox.SelectedIndex = -1;
            if (ComboBox.DropDownStyle != ComboBoxStyle.DropDownList) ComboBox.Text = "";
        }

        public void RaiseHSValidating(HSValidatingEventArgs e) => HSValidating?.Invoke(this, e);

        private void CheckValueChanged()
        {
            if (updating) return;
            string now = Value;
            if (now == lastValue) return;
            string old = lastValue;
            lastValue = now;
            ValueChanged?.Invoke(this, new ComboBoxValueChangedEventArgs(old, now));
        }
    }
}
