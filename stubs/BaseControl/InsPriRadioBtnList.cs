// Stand-in for the client's framework (O.BizControl.BaseControl): the instruction-priority choice, three radio buttons.
using System.Linq;
using System.Windows.Forms;

namespace O.BizControl.BaseControl
{
    public class InsPriRadioBtnList : UserControl
    {
        private readonly Label label;
        private readonly RadioButton[] buttons;

        public InsPriRadioBtnList()
        {
            var row = new FlowLayoutPanel { WrapContents = false };
            buttons = new[] { "普通", "重要", "严重" }
                .Select((name, i) => new RadioButton { Text = name, Tag = i, AutoSize = true, Checked = i == 0 }).ToArray();
            row.Controls.AddRange(buttons);
            label = Labeled.Build(this, row);
            label.Text = "优先级:";
        }

        public int LabelWidth { get => label.Width; set => label.Width = value; }

        // 0 普通, 1 重要, 2 严重; any other value checks none.
        public int ItemValue
        {
            get => buttons.FirstOrDefault(b => b.Checked)?.Tag as int? ?? -1;
            set { foreach (var b in buttons) b.Checked = (int)b.Tag == value; }
        }
    }
}
