// Stand-in for the client's framework (O.EquityCommon): the entrust-direction combo, listing the back office's directions.
using System.Collections.Generic;
using System.Linq;
using O.BizControl.BaseControl;
using Stubs;

namespace O.EquityCommon
{
    public class ComboEntrustDirection : OLabelComboBox
    {
        string includes = "", excludes = "";

        // Comma-bounded lists of direction numbers such as ",1,2,"; an empty Includes means every direction.
        public string Includes { get => includes; set { includes = value ?? ""; RefreshData(); } }
        public string Excludes { get => excludes; set { excludes = value ?? ""; RefreshData(); } }
        public string StockTypeID { get; set; }
        public string MarketNo { get; set; }

        static List<string> Split(string list) => list.Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();

        public void RefreshData()
        {
            if (BackOffice.Data == null) return;
            var inc = Split(includes);
            var exc = Split(excludes);
            SetItems(BackOffice.Data.Directions
                .Select(d => new KeyValuePair<string, string>(d.EntrustDirection.ToString(), d.EntrustDirectionName))
                .Where(d => (inc.Count == 0 || inc.Contains(d.Key)) && !exc.Contains(d.Key)));
        }

        public void Reset() => ItemIndex = -1;
    }
}
