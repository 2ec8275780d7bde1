/*
 * Picks a security by typed code. Each text edit rebuilds the drop-down with up to 20 securities
 * from the client cache whose report code starts with the input, limited by the comma-separated
 * MarketLimit and StockTypeLimit. A pick committed from the list, or set in code, is kept in a
 * field. Without one, the selection falls back to an exact lookup of the first word of the text.
 * Code, name, type and market are all read from that selection, and setting MarketNo moves to the
 * same code in another market.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl.Block
{
    /// <summary>
    /// 证券输入框：输入代码，在 MarketLimit 市场与 StockTypeLimit 类型的证券中选择
    /// </summary>
    public class ComboStockHorizontal : OLabelComboBox
    {
        /// <summary>
        /// Null after any text edit, which makes the getter fall back to the typed code.
        /// </summary>
        private IStockCache selected;

        public ComboStockHorizontal()
        {
            DropDowStyle = ComboBoxStyle.DropDown;
            LabelText = "证券:";
            ComboBox.TextUpdate += (s, e) => FillMatches();
            // A selection that is not a StockItem, or no selection, leaves this null.
            ComboBox.SelectionChangeCommitted += (s, e) => selected = (ComboBox.SelectedItem as StockItem)?.Stock;
        }

        public string AssetTypeLimit { get; set; }

        public string EmptyTextTip { get; set; }

        public Color EmptyTextTipColor { get; set; }

        public string MarketLimit { get; set; }

        public string StockTypeLimit { get; set; }

        public OUsableRange UsableRange { get; set; }

        /// <summary>
        /// 选中的证券；未从列表选择时按输入的代码查找
        /// </summary>
        public IStockCache SelectedStockCache
        {
            get
            {
                // Keeps only the text before the first space, so a bare code and an item's "code
                // name" text give the same code: "600000 ABC" gives "600000".
                string code = ComboBox.Text.Trim().Split(' ')[0];
                // When the same code exists in several allowed markets, the first match in cache
                // order wins.
                return selected ?? (code.Length == 0 ? null : Allowed().FirstOrDefault(x => x.ReportCode == code));
            }
            set
            {
                selected = value;
                ComboBox.Items.Clear();
                ComboBox.Text = string.Empty;
                if (value != null)
                {
                    ComboBox.Items.Add(new StockItem(value));
                    ComboBox.SelectedIndex = 0;
                }
            }
        }

        public IStockCache Stock
        {
            get { return SelectedStockCache; }
        }

        public string StockCode
        {
            get { return Stock == null ? string.Empty : Stock.ReportCode; }
        }

        public string StockName
        {
            get { return Stock == null ? string.Empty : Stock.StockName; }
        }

        public int StockTypeID
        {
            get { return Stock == null ? 0 : Stock.StockType; }
        }

        /// <summary>
        /// 市场；设置时选择同代码在该市场的证券
        /// </summary>
        public int MarketNo
        {
            get { return Stock == null ? 0 : Stock.MarketNo; }
            set
            {
                // Only a different market triggers a search. If the current code has no security
                // in the new market, the selection becomes null and the box is emptied.
                if (value != MarketNo)
                {
                    SelectedStockCache = Allowed().FirstOrDefault(x => x.ReportCode == StockCode && x.MarketNo == value);
                }
            }
        }

        public void ClearStockCode()
        {
            SelectedStockCache = null;
        }

        /// <summary>
        /// 市场与证券类型限制内的证券
        /// </summary>
        private IEnumerable<IStockCache> Allowed()
        {
            // Empty or null limits allow everything. Entries are compared as text with the numeric
            // MarketNo and StockType, so "1,2" allows markets 1 and 2. Entries are not trimmed.
            string[] markets = (MarketLimit ?? string.Empty).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] types = (StockTypeLimit ?? string.Empty).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            return GContext.Get<IClientCacheReader>().Stock.GetAll()
                .Where(x => (markets.Length == 0 || markets.Contains(x.MarketNo.ToString())) && (types.Length == 0 || types.Contains(x.StockType.ToString())));
        }

        /// <summary>
        /// 按输入的代码前缀列出可选证券
        /// </summary>
        private void FillMatches()
        {
            // Any edit drops the committed pick, so a pick stands only until the text changes.
            selected = null;
            string text = ComboBox.Text;
            // The text and caret are saved before the list is rebuilt and written back afterwards,
            // so typing continues where it left off.
            int caret = ComboBox.SelectionStart;
            ComboBox.Items.Clear();
            if (text.Trim().Length > 0)
            {
                // Matches a case-sensitive prefix of the trimmed text and keeps at most 20 items.
                // For example, typing "60" lists up to 20 allowed codes beginning with "60".
                ComboBox.Items.AddRange(Allowed().Where(x => x.ReportCode.StartsWith(text.Trim())).Take(20).Select(x => (object)new StockItem(x)).ToArray());
            }
            ComboBox.Text = text;
            ComboBox.SelectionStart = caret;
        }

        private class StockItem
        {
            public StockItem(IStockCache stock)
            {
                Stock = stock;
            }

            public IStockCache Stock { get; private set; }

            public override string ToString()
            {
                // This is the text the box shows for an item, which is why the getter splits on
                // the first space.
                return Stock.ReportCode + " " + Stock.StockName;
            }
        }
    }
}
