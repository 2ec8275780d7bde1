// Stand-in for the client's framework (O.EquityCommon): choose a trade rival and one of its linkmen from the back office's lists.
using System.Linq;
using System.Windows.Forms;
using Stubs;

namespace O.EquityCommon
{
    public class RivalSelect : UserControl
    {
        class Item
        {
            public int No; public string Text;
            public override string ToString() => Text;
        }

        readonly Label label = new Label { Dock = DockStyle.Left, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        readonly ComboBox rival = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox linkman = new ComboBox { Dock = DockStyle.Right, Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };

        public RivalSelect()
        {
            Controls.Add(rival);
            Controls.Add(linkman);
            Controls.Add(label);
            rival.SelectedIndexChanged += (s, e) => FillLinkmen();
        }

        public string LabelContext { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }

        // A chosen rival selects its first linkman. 0 when nothing is chosen; setting selects the matching entry (nothing when unknown).
        public int TradeRivalNo { get => No(rival); set => Select(rival, value); }
        public int LinkManNo { get => No(linkman); set => Select(linkman, value); }

        static int No(ComboBox box) => (box.SelectedItem as Item)?.No ?? 0;
        static void Select(ComboBox box, int no) => box.SelectedItem = box.Items.Cast<Item>().FirstOrDefault(i => i.No == no);

        // Reloads the rivals and selects nothing.
        public void Reset()
        {
            rival.Items.Clear();
            if (BackOffice.Data != null)
                rival.Items.AddRange(BackOffice.Data.Rivals.Select(r => new Item { No = r.TradeRivalNo, Text = r.RivalName }).ToArray());
            rival.SelectedIndex = -1;
            FillLinkmen();
        }

        void FillLinkmen()
        {
            linkman.Items.Clear();
            int no = TradeRivalNo;
            if (no != 0)
                linkman.Items.AddRange(BackOffice.Data.Linkmen.Where(l => l.TradeRivalNo == no)
                    .Select(l => new Item { No = l.LinkmanNo, Text = l.Linkman }).ToArray());
            linkman.SelectedIndex = linkman.Items.Count > 0 ? 0 : -1;
        }
    }
}
