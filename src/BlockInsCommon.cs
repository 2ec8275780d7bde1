/*
 * Static helpers for block trading: they turn a priority number into a label, sort a direction
 * string into buy or sell, work out an effective price, and query block-trade business settings.
 * GetRealPrice falls back to a quotation snapshot when the price is zero, then adjusts the price
 * by the settlement mode of a business entity, which GetBusiness can supply. BlockInsComm and
 * BlockCommon read the cached business list through GContext on every call, so their results
 * follow whatever the cache holds at that moment.
 */
using O.EquityCommon;
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.BizCommon.EquityCache;
using System.Windows.Forms;
using O.BizControl.GridControls;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.Spot;
using O.BizCommon.H5Service;
using O.Common.Thread;
using O.Common.Public;
using System.Collections.Generic;
using System.Linq;

namespace O.BizControl.Block
{
    /// <summary>
    /// 交易板块通用方法类
    /// </summary>
    public class BlockInsCommon
    {        
        #region --- 证券优先级
        /// <summary>
        /// Holds the label last produced by GetInsPriorityName; it is static and overwritten on
        /// each call.
        /// </summary>
        private static string insPriority = string.Empty;

        /// <summary>
        /// 获取证券优先级名称
        /// </summary>
        /// <param name="insPriorityId">证券优先级</param>
        /// <returns></returns>
        public static string GetInsPriorityName(int insPriorityId)
        {
            // Maps 2, 1 and 0 to the three labels; any other number, such as -1 or 3, yields an
            // empty string rather than null.
            switch (insPriorityId)
            {                
                case 2:
                    insPriority = "严重";
                    break;
                case 1:
                    insPriority = "重要";
                    break;
                case 0:
                    insPriority = "普通";
                    break;
                default:
                    insPriority = "";
                    break;
            }
            return insPriority;
        }        
        #endregion
    }

    /// <summary>
    /// 交易板块通用方法类
    /// </summary>
    public class BlockCommonFunc
    {
        /// <summary>
        /// 判定是否是买入方向
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static bool IsBuyDirection(string direction)
        {
            // Compares against the enum member names as strings with ordinal, case-sensitive
            // equality, so only the exact texts of Bid or BidCover count; null or any other text
            // gives false.
            if (direction == DirectionsEnum.Bid.ToString() || direction == DirectionsEnum.BidCover.ToString())
                return true;
            return false;
        }
        /// <summary>
        /// 判定是否是卖出方向
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static bool IsSellDirection(string direction)
        {
            // Uses the same exact-name comparison for Offer and OfferCover; a direction can be
            // neither buy nor sell.
            if (direction == DirectionsEnum.Offer.ToString() || direction == DirectionsEnum.OfferCover.ToString())
                return true;
            return false;
        }

        #region --- 通用算法

        /// <summary>
        /// 得到证券实际价格
        /// </summary>
        /// <param name="price">价格</param>
        /// <param name="insBusinessEntity">证券业务实体</param>
        /// <param name="stockCode">证券代码</param>
        /// <param name="marketNo">市场编号</param>
        /// <param name="requiredValid">要求数据是否有效</param>
        /// <returns></returns>
        public static double GetRealPrice(double price, InsBusinessEntity insBusinessEntity, int marketNo, string stockCode, bool requiredValid = true)
        {
            // Only an exact zero triggers the quote lookup; a nonzero caller price is kept as the
            // base, and if the snapshot is not valid the price stays 0.
            if (price == 0)
            {
                var sc = GContext.Get<IH5Service>().GetSnapShot(stockCode, marketNo, requiredValid, O.BizCommon.H5Service.ProxyQuotationType.Level_10, true);
                if (sc.Valid)
                {
                    // A zero last price, tested with DoubleEqualZero rather than ==, falls back to
                    // the previous close: last 0 and previous close 10.5 give 10.5.
                    if (InsComm.DoubleEqualZero(sc.LastPrice))
                        price = sc.PreClosePrice;
                    else
                        price = sc.LastPrice;
                }
            }

            // Without a business entity the price, quoted or passed in, is returned unchanged.
            if (insBusinessEntity == null)
                return price;

            // ByCount forces 0, Fixed200 forces 100, Bond may add interest, and any other mode
            // leaves the price as it is.
            switch(insBusinessEntity.BalanceCalcMode)
            {
                //交易数量即结算金额
                case BalanceCalcModeEnum.ByCount:
                    price = 0;
                    break;
                //固定为100元
                case BalanceCalcModeEnum.Fixed200:
                    price = 100;
                    break;
                //债券
                case BalanceCalcModeEnum.Bond:
                    // This first lookup, with false as its last argument, is used only to read
                    // IsNetPriceTrade; the second lookup, with true, supplies BondInterest.
                    var shhkPK = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(stockCode, marketNo, false);
                    //净价交易 -> 成交金额 = 成家净价 + 单位面值应计利息
                    if (shhkPK.IsNetPriceTrade)
                    {                        
                        // For net-price bonds the interest is added to the price: net price 99.5
                        // plus interest 1.2 gives 100.7.
                        price += GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(stockCode, marketNo, true).BondInterest;   //单位面值应计利息                        
                    }
                    break;
                //默认则不用修改
                default:
                    break;
            }            
            return price;            
        }
        #endregion
    }

    /// <summary>
    /// 大宗交易业务设置查询
    /// </summary>
    public class BlockInsComm
    {
        /// <summary>
        /// 大宗交易业务设置
        /// </summary>
        private static List<InsBusinessEntity> Businesses
        {
            // Re-reads the whole block business list from the client cache on every access;
            // nothing is kept locally.
            get { return GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().BlockBusiness.GetAll(); }
        }

        /// <summary>
        /// 获取业务设置，交易平台由市场决定（上海 2，深圳 5）
        /// </summary>
        public static InsBusinessEntity GetBusiness(int marketNo, int stockType, int entrustDirection)
        {
            // Market 1 maps to platform 2, market 2 to platform 5, and any other market to 0,
            // which then matches only entries whose TradePlatform is 0.
            return GetBusiness(marketNo, marketNo == 1 ? 2 : marketNo == 2 ? 5 : 0, stockType, entrustDirection);
        }

        /// <summary>
        /// 获取业务设置，无设置时返回null
        /// </summary>
        public static InsBusinessEntity GetBusiness(int marketNo, int tradePlatform, int stockType, int entrustDirection)
        {
            // All four fields must match; the first match in cache order wins, and null is
            // returned when nothing matches.
            return Businesses.FirstOrDefault(x => x.MarketNo == marketNo && x.TradePlatform == tradePlatform && x.StockType == stockType && x.EntrustDirection == entrustDirection);
        }

        /// <summary>
        /// 获取证券可用的大宗方向，如",1,2,"；无设置时返回"NO"
        /// </summary>
        public static string GetDirects(int marketNo, int stockType, int tradePlatform)
        {
            // Duplicates are removed, keeping first-seen order, so directions 1, 2, 1 become
            // ",1,2,", with a comma on both sides of every value.
            List<int> directs = Businesses.Where(x => x.MarketNo == marketNo && x.StockType == stockType && x.TradePlatform == tradePlatform).Select(x => x.EntrustDirection).Distinct().ToList();
            // No match yields the literal "NO" instead of an empty string.
            return directs.Count == 0 ? "NO" : "," + string.Join(",", directs) + ",";
        }

        /// <summary>
        /// 获取大宗交易市场，如"1,2"
        /// </summary>
        public static string GetMarkets()
        {
            // Joins distinct market numbers with commas and no outer commas; an empty business
            // list gives an empty string.
            return string.Join(",", Businesses.Select(x => x.MarketNo).Distinct());
        }
    }

    /// <summary>
    /// 大宗交易证券类型查询
    /// </summary>
    public class BlockCommon
    {
        /// <summary>
        /// 获取大宗交易证券类型，如"1,3,27"
        /// </summary>
        public static string GetStockTypes()
        {
            // Reads the same cached business list that BlockInsComm uses and joins the distinct
            // stock types; an empty list gives an empty string.
            return string.Join(",", GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().BlockBusiness.GetAll().Select(x => x.StockType).Distinct());
        }
    }
}
