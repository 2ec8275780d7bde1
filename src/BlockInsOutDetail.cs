/*
 * Describes one result row of a block trade instruction submission for display in a grid.
 * Attributes set each column's caption, width, colour, font and visibility, and the class only
 * holds values.
 */
using O.BizControl.GridControls;

namespace O.BizControl.Block
{
	/// <summary>
	/// 大宗交易申报指令下达，出参
	/// </summary>
    public class BlockInsOutDetail
    {
        /// <summary>
        /// Marked Browsable(false), so this id travels with the row but is kept out of the visible
        /// columns.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CompanyId { get; set; }

        /// <summary>
        /// The error number and error message columns are both coloured red; the message column is
        /// wider, 120 against 60, to fit longer text.
        /// </summary>
        [ColumnWidth(60)]
        [System.ComponentModel.DisplayName("错误编号")]
        [System.ComponentModel.Browsable(true)]
        [ColumnColor(Common.Skin.OSkinManager.ColorSetEnum.红)]
        public int InnerErrorNo { get; set; }

        [ColumnWidth(120)]
        [System.ComponentModel.DisplayName("错误信息")]
        [System.ComponentModel.Browsable(true)]
        [ColumnColor(Common.Skin.OSkinManager.ColorSetEnum.红)]
        public string ErrorInfo { get; set; }

        [System.ComponentModel.DisplayName("指令批号")]
        [System.ComponentModel.Browsable(true)]
        [ColumnFont(true)]
        public int InsBatchSerialNo { get; set; }

        [System.ComponentModel.DisplayName("指令序号")]
        [System.ComponentModel.Browsable(true)]
        [ColumnFont(true)]
        public int InsId { get; set; }

        [System.ComponentModel.DisplayName("指令状态")]
        [CellDictionary(310004)]
        [ColumnWidth(60)]
        [System.ComponentModel.Browsable(true)]
        public char InsStatus { get; set; }

        [System.ComponentModel.DisplayName("指令证券")]
        [ColumnWidth(60)]
        [System.ComponentModel.Browsable(true)]
        public int InsStockId { get; set; }

        /// <summary>
        /// 风险提示标志
        /// </summary>
        public char RiskWarningFlag { get; set; }
    }
}
