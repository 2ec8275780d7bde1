// Stand-in for the client's framework (O.Common.Public): the message boxes, as small modal forms, with a test answer hook.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace O.Common.Public
{
    public enum FocusedMessageBoxButton { Button0, Button1, Button2 }

    public static class OMsgBoxUtility
    {
        // When set, no window is shown: the hook gets the text (title, newline, detail) and its result is the answer.
        public static Func<string, bool> AnswerHook;

        public static void ShowException(IWin32Window owner, Exception ex, bool showInner)
        {
            var oex = ex as OException;
            string detail = oex?.Detail;
            if (detail == null && ex.InnerException != null && (showInner || (oex != null && oex.ShowInnerMessage)))
                detail = ex.InnerException.Message;
            Show(owner, "错误", ex.Message, detail, new[] { "确定" }, 0);
        }

        public static bool ShowConfirmYesNo(IWin32Window owner, string message, FocusedMessageBoxButton focused) =>
            Show(owner, "确认", message, null, new[] { "是", "否" }, (int)focused);

        public static bool ShowConfirmYesNo(IWin32Window owner, string title, FocusedMessageBoxButton focused, bool showDetail, string detail) =>
            Show(owner, "确认", title, showDetail ? detail : null, new[] { "是", "否" }, (int)focused);

        public static void ShowWarning(IWin32Window owner, string message, bool modal, bool showDetail) =>
            Show(owner, "警告", message, null, new[] { "确定" }, 0);

        public static void ShowTips(IWin32Window owner, string message, bool modal) =>
            Show(owner, "提示", message, null, new[] { "确定" }, 0);

        // True when the first button (是 / 确定) is chosen. focus beyond the last button focuses the last one.
        private static bool Show(IWin32Window owner, string caption, string message, string detail, string[] buttons, int focus)
        {
            string text = string.IsNullOrEmpty(detail) ? message : message + Environment.NewLine + detail;
            var hook = AnswerHook;
            if (hook != null) return hook(text);
            if (owner is Control c && c.InvokeRequired)
                return (bool)c.Invoke(new Func<bool>(() => Show(owner, caption, message, detail, buttons, focus)));
            using (var form = BuildForm(caption, message, detail, buttons, Math.Min(focus, buttons.Length - 1)))
                return form.ShowDialog(owner) == DialogResult.Yes;
        }

        private static Form BuildForm(string caption, string message, string detail, string[] buttons, int focus)
        {
            var form = new Form
            {
                Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(12), Font = new Font("Microsoft YaHei", 9F)
            };
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            layout.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 0, 0, 8) });
            if (!string.IsNullOrEmpty(detail))
                layout.Controls.Add(new TextBox { Text = detail.Replace("\r\n", "\n").Replace("\n", "\r\n"), Multiline = true, ReadOnly = true,
                    ScrollBars = ScrollBars.Vertical, Size = new Size(420, 140), TabStop = false });
            var row = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Width = 420, Anchor = AnchorStyles.Right };
            Button focused = null;
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                var b = new Button { Text = buttons[i], DialogResult = i == 0 ? DialogResult.Yes : DialogResult.No, Width = 80 };
                row.Controls.Add(b);
                if (i == focus) focused = b;
            }
            layout.Controls.Add(row);
            form.Controls.Add(layout);
            form.CancelButton = (Button)row.Controls[0];
            form.AcceptButton = focused;
            form.Shown += (s, e) => focused.Focus();
            return form;
        }
    }
}
