// Stand-in for the client's framework (O.BizControl.BaseControl): a label beside a text box.
using System;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    public class OLabelTextBox : UserControl, IHSValidating
    {
        private readonly TextBox box = new TextBox();
        private readonly Label label;

        public OLabelTextBox() { label = Labeled.Build(this, box); }

        public event EventHandler<HSValidatingEventArgs> HSValidating;

        public FontSizeType FontSizeType { get; set; }
        public string LabelText { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }
        public int MaxLength { get => box.MaxLength; set => box.MaxLength = value; }
        public string Value { get => box.Text; set => box.Text = value; }

        public void Clear() => box.Text = "";
        public void RaiseHSValidating(HSValidatingEventArgs e) => HSValidating?.Invoke(this, e);
    }
}
