// Stand-in for the client's framework (O.BizControl.BaseControl): the plain skinned controls and their style enums.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using O.Common.Skin;

namespace O.BizControl.BaseControl
{
    public enum PnlBackColorEnum { WindowColor, PanelBackColor }
    public enum LblBorderColorEnum { FollowFocus }
    public enum OButtonStyle { InsSettings }
    public enum EButtonTypeH30 { OKButton, CancelButton, Button2HotOrder, Buttom1Normal }
    public enum SeparateDirection { Horizontal, Vertical }
    public enum OBorderColorStyle { FormBorderColor }
    public enum SaleStyle { Default, Buy, Sale }
    public enum FontSizeType { FontTitle }
    public enum PictureBoxBackColorStyle { BaseControlPanelBackColor1 }
    public enum OUsableRange { InputUsable }
    public enum OperateRight { Transaction }

    public class FlatForm : Form { }

    public class OTableLayoutPanel : TableLayoutPanel { }

    public class OPanel : Panel
    {
        private ButtonBorderStyle borderLineStyle = ButtonBorderStyle.None;

        public PnlBackColorEnum BackColorStyle { set => BackColor = value == PnlBackColorEnum.WindowColor ? SystemColors.Window : SystemColors.Control; }

        public ButtonBorderStyle BorderLineStyle { set { borderLineStyle = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderLineStyle != ButtonBorderStyle.None) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Silver, borderLineStyle);
        }
    }

    public class OLabel : Label
    {
        public LblBorderColorEnum BorderColorStyle { get; set; }
        public Padding BorderWidth { get; set; }
    }

    public class OButton : Button
    {
        private OButtonStyle buttonStyle;

        // InsSettings: the gear button.
        public OButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; Text = "设"; } }
    }

    public class OSeparateLabel : Control
    {
        private SeparateDirection direction = SeparateDirection.Horizontal;
        private DashStyle dash = DashStyle.Solid;

        public OSeparateLabel() { ForeColor = Color.Silver; }

        public bool UseBorderColorStyle { get; set; }
        public SeparateDirection SeparateDirection { set { direction = value; Invalidate(); } }
        public DashStyle SeparateLineDashStyle { set { dash = value; Invalidate(); } }
        public DashStyle SeparateLineDashStyle1 { get; set; }
        public Color LineColor1 { set => ForeColor = value; }
        public OBorderColorStyle SeparateLine { get; set; }
        public OBorderColorStyle SeparateLine2 { get; set; }
        public OBorderColorStyle SeparateLine3 { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (var pen = new Pen(ForeColor) { DashStyle = dash })
            {
                if (direction == SeparateDirection.Vertical) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                else e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
            }
        }
    }

    public class OPictureBox : PictureBox
    {
        public PictureBoxBackColorStyle BackColorStyle { set => BackColor = SystemColors.Control; }
        public OSkinManager.ImageSetEnum ImageStyle { get; set; }
    }
}
