/*
 * Turns the combo into an editable drop-down and maps Text onto the base control's Value, so both
 * reading and setting Text go through Value.
 */
using System.Windows.Forms;
using O.BizControl.BaseControl;

namespace O.BizControl.Block
{
    /// <summary>
    /// 备注输入框：Text 为输入的备注
    /// </summary>
    public class ComboRemark : OLabelComboBox
    {
        public ComboRemark()
        {
            DropDowStyle = ComboBoxStyle.DropDown;
        }

        public string Title { get; set; }

        public override string Text
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
