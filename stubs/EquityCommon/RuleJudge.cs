// Stand-in for the client's framework (O.EquityCommon): the triggered-risk-rule dialog, and the modal list dialog it shares with ResultForm.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O.Common.Public;

namespace O.EquityCommon
{
    public static class RuleJudge
    {
        // Lists the triggered rules; true (确定) goes on with the order.
        public static bool Judge(List<RuleInfo> rules, int a, bool b, TriggerRuleSource source, IWin32Window owner, bool highLight, string s1, string s2, string s3, string s4)
        {
            if (rules == null || rules.Count == 0) return true;
            var rows = rules.Select(r => new[] { r.RuleID.ToString(), r.RuleSummary, r.SetValue.ToString(), r.CalcValue.ToString() });
            return ListDialog.Show(() => new Form(), owner, "触发风控规则，是否继续下达？", new[] { "规则编号", "规则摘要", "设置值", "计算值" }, rows, true, highLight);
        }
    }

    internal static class ListDialog
    {
        // Shows rows in a modal list with 确定 (and 取消); answered by OMsgBoxUtility.AnswerHook instead when it is set.
        public static bool Show(Func<Form> newForm, IWin32Window owner, string title, string[] columns, IEnumerable<string[]> rows, bool withCancel, bool highLight = false)
        {
            var list = rows.ToList();
            if (OMsgBoxUtility.AnswerHook != null)
            {
                var lines = new[] { string.Join("\t", columns) }.Concat(list.Select(r => string.Join("\t", r)));
                return OMsgBoxUtility.AnswerHook(title + Environment.NewLine + string.Join(Environment.NewLine, lines));
            }
            using (var form = newForm())
            {
                var view = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
                foreach (var c in columns) view.Columns.Add(c, 100);
                foreach (var r in list) view.Items.Add(new ListViewItem(r) { ForeColor = highLight ? Color.Red : view.ForeColor });
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
                if (withCancel) buttons.Controls.Add(new Button { Text = "取消", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(ok);
                form.Text = title;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new Size(Math.Max(420, 100 * columns.Length + 40), 280);
                form.Controls.Add(view);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = withCancel ? (IButtonControl)buttons.Controls[0] : ok;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
