// Stand-in for the back office: loads the data file and registers the session, the caches, the quote service and the server calls in GContext.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using O.Common.GlobalContext;

namespace Stubs
{
    public static class BackOffice
    {
        public static BackOfficeData Data;

        // Instructions the server accepted (kept at run time only).
        public static readonly List<PlacedInstruction> Placed = new List<PlacedInstruction>();

        public static void Start(string configPath)
        {
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(BackOffice).Assembly.CodeBase).LocalPath), "data", "BackOffice.xml");
            using (var stream = File.OpenRead(file))
                Data = (BackOfficeData)new XmlSerializer(typeof(BackOfficeData)).Deserialize(stream);
            lock (Placed) Placed.Clear();
            Directory.CreateDirectory(configPath);
            var session = new AppSession { ConfigPath = configPath };
            GContext.Register<IAppSession>(session);
            GContext.Register<IAppPath>(session);
            GContext.Register<ILogManager>(new LogManager(configPath));
            GContext.Register<O.BizCommon.Cache.IClientCacheReader>(new O.BizCommon.Cache.ClientCacheReader());
            GContext.Register<O.BizCommon.EquityCache.IClientCacheReader>(new O.BizCommon.EquityCache.ClientCacheReader());
            GContext.Register<O.BizCommon.H5Service.IH5Service>(new O.BizCommon.H5Service.H5Service());
            GContext.Register(new O.Common.LogicService.LSController());
            GContext.Register(new O.Common.LogicServiceEQ.LSControllerEQ());
        }

        internal static char ToChar(string value) => string.IsNullOrEmpty(value) ? '\0' : value[0];

        internal static DateTime ToDate(int date) => new DateTime(date / 10000, date / 100 % 100, date % 100);

        internal static int ToInt(DateTime date) => date.Year * 10000 + date.Month * 100 + date.Day;

        public static bool IsTradeDay(DateTime date) =>
            date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday && !Data.Holidays.Contains(ToInt(date));

        // The n-th trade day after date; n = 0 gives the date itself when it trades, else the next trade day.
        public static int NextTradeDay(int date, int n)
        {
            DateTime day = ToDate(date);
            while (!IsTradeDay(day)) day = day.AddDays(1);
            for (int i = 0; i < n; i++)
                do day = day.AddDays(1); while (!IsTradeDay(day));
            return ToInt(day);
        }

        public static BondRow Bond(string reportCode, int marketNo) =>
            Data.Bonds.FirstOrDefault(b => b.ReportCode == reportCode && b.MarketNo == marketNo);

        // Accrued interest per 100 face value at the date: coupon rate (percent) × days since the last coupon date / 365.
        public static double AccruedInterest(string reportCode, int marketNo, int date)
        {
            var bond = Bond(reportCode, marketNo);
            if (bond == null || bond.LastCouponDate <= 0) return 0;
            double days = (ToDate(date) - ToDate(bond.LastCouponDate)).TotalDays;
            return Math.Round(bond.CouponRate * Math.Max(0, days) / 365, 6);
        }

        public static bool IsSell(int direction) => direction == 2 || direction == 4 || direction == 10;

        // Position amount of the fund / asset / combination / security less today's accepted sell instructions on it;
        // combination 0 (combinations off) means the whole asset, and an asset's sells count against each of its combinations.
        public static double AvailableAmount(int fundId, int assetId, int combiId, int marketNo, string reportCode)
        {
            double held = Data.Positions.Where(p => p.FundId == fundId && p.AssetId == assetId && (combiId == 0 || p.CombiId == combiId)
                && p.MarketNo == marketNo && p.ReportCode == reportCode).Sum(p => p.CurrentAmount);
            lock (Placed)
                held -= Placed.Where(p => p.InsDate == Data.BizDate && IsSell(p.EntrustDirection) && p.FundId == fundId && p.AssetId == assetId
                    && (combiId == 0 || p.CombiId == 0 || p.CombiId == combiId) && p.MarketNo == marketNo && p.ReportCode == reportCode).Sum(p => p.InsAmount);
            return Math.Max(0, held);
        }

        // T0 cash of the fund / asset less today's accepted buy instructions' balance.
        public static double AvailableCash(int fundId, int assetId)
        {
            double cash = Data.Cash.Where(c => c.FundId == fundId && c.AssetId == assetId).Sum(c => c.T0CashAvailableValue);
            lock (Placed)
                cash -= Placed.Where(p => p.InsDate == Data.BizDate && !IsSell(p.EntrustDirection) && p.FundId == fundId && p.AssetId == assetId)
                    .Sum(p => p.InsAmount * p.InsPrice);
            return cash;
        }
    }

    public class PlacedInstruction
    {
        public int InsId, InsBatchSerialNo, InsDate, FundId, AssetId, CombiId, MarketNo, EntrustDirection, InsPriority;
        public string ReportCode;
        public double InsAmount, InsPrice;
    }

    internal class AppSession : IAppSession, IOperatorInfo, IBizDate, IAppPath
    {
        public int CompanyId => BackOffice.Data.CompanyId;
        public IOperatorInfo OperatorInfo => this;
        public IBizDate BizDate => this;
        public int OperatorNo => BackOffice.Data.OperatorNo;
        public bool CombiEnable => BackOffice.Data.CombiEnable;
        public int ShBizDate => BackOffice.Data.BizDate;
        public string ConfigPath { get; set; }
    }

    internal class LogManager : ILogManager
    {
        private readonly string file;
        public LogManager(string configPath) { file = Path.Combine(configPath, "log.txt"); }

        public void LogException(string message, string source, Exception ex)
        {
            lock (this)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.AppendAllText(file, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{source}] {message}{Environment.NewLine}{ex}{Environment.NewLine}");
            }
        }
    }
}
