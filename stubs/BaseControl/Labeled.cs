// Stand-in for the client's framework (O.BizControl.BaseControl): shared layout of the "label beside its input" controls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace O.BizControl.BaseControl
{
    // Lays out [label | input | extra] in a host: label docked left, input filling the rest.
    internal static class Labeled
    {
        public static Label Build(Control host, Control input, params Control[] right)
        {
            var label = new Label { Dock = DockStyle.Left, Width = 65, TextAlign = ContentAlignment.MiddleLeft, AutoSize = false };
            input.Dock = DockStyle.Fill;
            host.Controls.Add(input);
            foreach (var r in right) { r.Dock = DockStyle.Right; host.Controls.Add(r); }
            host.Controls.Add(label);
            host.Size = new Size(300, 28);
            return label;
        }
    }

    // The lock toggle of the lockable controls: a small push-button check box, shown when EnableLockMode is on.
    internal sealed class LockToggle : CheckBox
    {
        public LockToggle()
        {
            Appearance = Appearance.Button;
            Width = 28;
            Visible = false;
            TabStop = false;
            TextAlign = ContentAlignment.MiddleCenter;
            Text = "开";
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Text = Checked ? "锁" : "开";
        }
    }
}
