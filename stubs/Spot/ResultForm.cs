// Stand-in for the client's framework (O.BizControl.Spot): one instruction result, and the modal list that shows the results.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.EquityCommon;

namespace O.BizControl.Spot
{
    public class ResultForm : Form
    {
        public int Id { get; set; }
        public int FundID { get; set; }
        public int AssetID { get; set; }
        public int CombiID { get; set; }
        public string ReportCode { get; set; }
        public int MarkerNo { get; set; }
        public int StockType { get; set; }
        public int EntrustDirection { get; set; }
        public double Price { get; set; }
        // Amount is the balance, Value the quantity.
        public double Amount { get; set; }
        public double Value { get; set; }
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
        public int InsPriority { get; set; }

        static string Direction(int no) =>
            Stubs.BackOffice.Data?.Directions.FirstOrDefault(d => d.EntrustDirection == no)?.EntrustDirectionName ?? no.ToString();

        // Shows the results in a modal list (the flag is not used); through OMsgBoxUtility.AnswerHook when it is set.
        public static void Show(IWin32Window owner, List<ResultForm> results, bool flag)
        {
            var rows = (results ?? new List<ResultForm>()).Select(r => new[] { r.Id.ToString(), r.FundID.ToString(), r.AssetID.ToString(), r.ReportCode,
                Direction(r.EntrustDirection), r.Price.ToString(), r.Value.ToString(), r.Amount.ToString("0.00"), r.ErrorNo.ToString(), r.ErrorInfo });
            var columns = new[] { "指令序号", "产品", "资产单元", "证券代码", "委托方向", "价格", "数量", "金额", "错误号", "错误信息" };
            ListDialog.Show(() => new ResultForm(), owner, "指令下达结果", columns, rows, false);
        }
    }
}
