/*
 * Presents one spot-position record as a grid row. The base CacheViewModel holds the
 * ISpotPositionCache, exposed here as Cache, and the attributed properties become the columns.
 * Related records (fund, asset unit, combination, security, market, unit cash, sellable quantity
 * and the live quote) are fetched lazily through GContext readers and held in private fields.
 * Numeric properties compute their values through PositionCalculate, and the paired Str properties
 * format them, showing the empty-cell marker when a held position cannot be valued. SetValue
 * queries the bond and stock-query readers for the position's security, and PositionValue reads
 * that same stock-query record.
 */
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.Common.Skin;
using O.BizControl.GridControls;
using O.Common.Public;
using O.BizCommon.H5Service;
using O.BizCommon.EquityCache;
using System.ComponentModel;
using O.EquityCommon;


namespace O.BizControl.Block
{
    /// <summary>
    /// Every displayed value is computed when it is read. Only the looked-up cache objects are kept
    /// in fields, so each grid refresh runs PositionCalculate and the stock-query lookup again.
    /// </summary>
    public class InsPositionViewModel : CacheViewModel<ISpotPositionCache>
    {
        #region 缓存对象
        /// <summary>
        /// 产品缓存
        /// </summary>
        [DisplayName("产品缓存"), Browsable(false)]
        public IFundCache FundCache
        {
            get
            {
                // The lookup repeats while the held object is missing or reports IsNull, so a
                // later read retries instead of keeping an empty result.
                if (localFundCache == null || localFundCache.IsNull())
                {
                    // Keyed by the position's FundId. FundName is the only column that reads this
                    // record.
                    localFundCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Fund.GetPK(Cache.FundId, false);
                }
                // After a non-empty result the same object is returned, with no access-time
                // refresh, unlike AssetAssetCache, AvailCache and H5Cache.
                return localFundCache;
            }
        }
        /// <summary>
        /// 单元缓存
        /// </summary>
        [DisplayName("单元缓存"), Browsable(false)]
        public IAssetCache AssetCache
        {
            get
            {
                // Uses the same retry rule as FundCache: an empty or IsNull result is looked up
                // again on the next read.
                if (localAssetCache == null || localAssetCache.IsNull())
                {
                    // Keyed by the position's AssetId. AssetName reads this record.
                    localAssetCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Asset.GetPK(Cache.AssetId, false);
                }
                return localAssetCache;
            }
        }
        /// <summary>
        /// 组合缓存
        /// </summary>
        [DisplayName("组合缓存"), Browsable(false)]
        public ICombiCache CombiCache
        {
            get
            {
                // Uses the same retry rule: a missing or IsNull combination record triggers a new
                // lookup.
                if (localCombiCache == null || localCombiCache.IsNull())
                {
                    // Keyed by the position's CombiId. CombiName reads this record.
                    localCombiCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Combi.GetPK(Cache.CombiId, false);
                }
                return localCombiCache;
            }
        }
        /// <summary>
        /// 固收证券缓存
        /// </summary>
        [DisplayName("固收证券缓存"), Browsable(false)]
        public IShszFixedStockCache FixedStockCache
        {
            get
            {
                if (localFixedStockCache == null || localFixedStockCache.IsNull())
                {
                    // Unlike the other lookups, this goes through the EquityCache reader and keys
                    // on base.CacheItem, which is the same object that Cache returns.
                    localFixedStockCache = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszFixedStock.GetPK(base.CacheItem.ReportCode, base.CacheItem.MarketNo, false);
                }
                return localFixedStockCache;
            }
        }
        /// <summary>
        /// 证券缓存
        /// </summary>
        [DisplayName("证券缓存"), Browsable(false)]
        public IStockCache StockCache
        {
            get
            {
                // Retried while missing or IsNull. StockCode, StockName and the AvailCache chain
                // all depend on this record.
                if (localStockCache == null || localStockCache.IsNull())
                {
                    // The key order here is report code, then market. The StockQuery lookups in
                    // PositionValue and SetValue take market first.
                    localStockCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Stock.GetPK(Cache.ReportCode, Cache.MarketNo, false);
                }
                return localStockCache;
            }
        }
        /// <summary>
        /// 交易市场缓存
        /// </summary>
        [DisplayName("交易市场缓存"), Browsable(false)]
        public IMarketCache MarketCache
        {
            get
            {
                // Retried while missing or IsNull. MarketName reads this record, and AvailCache
                // takes its MarketNo for the sellable key.
                if (loaclMarketCache == null || loaclMarketCache.IsNull())
                {
                    // Keyed only by the position's MarketNo.
                    loaclMarketCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Market.GetPK(Cache.MarketNo, false);
                }
                return loaclMarketCache;
            }
        }
        /// <summary>
        /// 单元资产缓存
        /// </summary>
        [DisplayName("单元资产缓存"), Browsable(false)]
        public IShszCashCache AssetAssetCache
        {
            get
            {
                // Unlike the lookups above, a held object is not fetched again; instead,
                // RefreshAccessTime is called on it at every read.
                if (localAssetAssetCache == null || localAssetAssetCache.IsNull())
                {
                    // The key order is AssetId then FundId, and true is passed as the last
                    // argument. AssetPositionRatio reads AssetNetValue from this record.
                    localAssetAssetCache = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszCash.GetPK(Cache.AssetId, Cache.FundId, true);
                }
                else
                {
                    // Every read of AssetPositionRatio passes through here, so the held cash
                    // record's access time is touched on each grid refresh.
                    localAssetAssetCache.RefreshAccessTime();
                }
                return localAssetAssetCache;
            }
        }
        /// <summary>
        /// 持仓可用缓存
        /// </summary>
        [DisplayName("持仓可用缓存"), Browsable(false)]
        public ISpotStockInsSellEnableCache AvailCache
        {
            get
            {
                // A missing or IsNull sellable record triggers the whole chain below. Each early
                // return leaves localAvailCache null, so the chain runs again on every read until
                // a record is obtained.
                if (localAvailCache == null || localAvailCache.IsNull())
                {
                    // Without the security record there is no market, report code or stock type to
                    // build the key. The property returns null, and AvailableNum then shows 0.
                    if (this.StockCache == null || StockCache.IsNull())
                        return null;

                    // Only Shanghai and Shenzhen set tradePlatform. For any other market the field
                    // keeps whatever an earlier read set, which starts as 0.
                    if (this.StockCache.MarketNo == (int)MarketNoType.上海)
                    {
                        this.tradePlatform = (int)SpotTradePlatform.上海现货;
                    }
                    if (this.StockCache.MarketNo == (int)MarketNoType.深圳)
                    {
                        this.tradePlatform = (int)SpotTradePlatform.深圳现货;
                    }

                    // The business record for this market, platform and stock type supplies the
                    // entrust direction that becomes part of the sellable key.
                    var tradeStockCache = StockTypeComm.GetBusiness(this.StockCache.MarketNo, this.tradePlatform, this.StockCache.StockType);

                    // A missing business record, or a ClickEntrustDirection of 0, leaves no usable
                    // key. Null is returned and nothing is stored.
                    if (tradeStockCache == null || tradeStockCache.IsNull() || tradeStockCache.ClickEntrustDirection == 0)
                        return null;
                    // The key is combination, market, report code, invest type, entrust direction,
                    // fund number and asset number. CombiId, FundNo and AssetNo are the position's
                    // own ids.
                    localAvailCache = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().SpotStockInsSellEnable.GetPK(this.CombiId, this.MarketCache.MarketNo, this.StockCache.ReportCode, this.Cache.InvestType, tradeStockCache.ClickEntrustDirection, this.FundNo, this.AssetNo, false);

                }
                else
                {
                    // A held sellable record is kept and only has its access time refreshed. It is
                    // not looked up again while it exists.
                    localAvailCache.RefreshAccessTime();
                }
                return localAvailCache;
            }
        }
        #endregion

        #region 绑定列
        #region 基础信息
        /// <summary>
        /// 持仓缓存
        /// </summary>
        [DisplayName("持仓缓存"), Browsable(false)]
        public ISpotPositionCache Cache
        {
            // Cache is the typed name the columns use for the base CacheItem; almost every column
            // reads through it.
            get { return CacheItem; }
        }
        /// <summary>
        /// 证券代码
        /// </summary>
        [DisplayName("证券代码")]
        [ColumnColor(OSkinManager.ColorSetEnum.BaseControlColorSet_weaklyFont)]
        [ColumnWidth(60)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string StockCode
        {
            get
            {
                // The code comes from the security record, not from the position itself, and is
                // passed through GetDisplayText before display.
                return InsComm.GetDisplayText(StockCache.ReportCode);
            }
        }
        /// <summary>
        /// 证券名称
        /// </summary>
        [DisplayName("证券名称")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [ColumnWidth(80)]
        [Browsable(true)]
        public string StockName
        {
            get
            {
                // The name also comes from StockCache, so both columns change together if that
                // record is looked up again.
                return InsComm.GetDisplayText(StockCache.StockName);
            }
        }
        /// <summary>
        /// 昨收价
        /// </summary>
        [DisplayName("昨收价")]
        [Browsable(false)]
        public double PreClosePrice
        {
            get
            {
                // This is a hidden column. The CellDisplayColor attributes on LastPrice and
                // LastPriceStr name it as their reference for the rise and fall colours.
                return H5Cache.PreClosePrice;
            }
        }
        /// <summary>
        /// 持仓数量
        /// </summary>
        [DisplayName("持仓数量")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_QuoteBlock3)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N0}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double CurrentAmount
        {
            get
            {
                // The raw held quantity. It is also the quantity used for cost price, diluted cost
                // price and position value.
                return Cache.CurrentAmount;
            }
        }
        /// <summary>
        /// 持仓变动
        /// </summary>
        [DisplayName("持仓变动")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_QuoteBlock3)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N0}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double ChangeAmount
        {
            get
            {
                // For example, BeginAmount 1000 and CurrentAmount 1500 give 500; a reduction to
                // 800 gives -200.
                return Cache.CurrentAmount - Cache.BeginAmount;
            }
        }
        /// <summary>
        /// 可卖数量
        /// </summary>
        [DisplayName("可卖数量")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_QuoteBlock3)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N0}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double AvailableNum
        {
            get
            {
                // AvailCache yields null when the security, the business record or the sellable
                // record cannot be found. The column then shows 0 instead of failing. The getter
                // is read twice here.
                if (null != AvailCache)
                {
                    return AvailCache.AvailableAmount;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion
        #region 行情信息
        /// <summary>
        /// 行情来的最新价
        /// </summary>
        [DisplayName("最新价")]
        [CellDisplayColor("PreClosePrice", OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N3}")]
        [Browsable(false)]
        [ColumnWidth(70)]
        [ColumnFont(true)]
        public double LastPrice
        {
            get
            {
                // When the quote's last price counts as zero by DoubleEqualZero, the previous
                // close is used instead. For example, last 0 with pre-close 10.25 gives 10.25.
                if (InsComm.DoubleEqualZero(H5Cache.LastPrice))
                {
                    return H5Cache.PreClosePrice;
                }
                // This fallback price is also what PositionValue uses for non-bond securities.
                return H5Cache.LastPrice;
            }
        }
        /// <summary>
        /// 行情来的最新价
        /// </summary>
        [DisplayName("最新价")]
        [CellDisplayColor("PreClosePrice", OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N3}")]
        [ColumnWidth(70)]
        [Browsable(true)]
        [ColumnFont(true)]
        public string LastPriceStr
        {
            get
            {
                // LastPrice already falls back to the previous close, so the empty marker appears
                // only when both the last price and the previous close are zero.
                if (InsComm.DoubleEqualZero(LastPrice))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                // The string uses NUMBER_FORMAT_PRICE; the {0:N3} attribute applies to the grid
                // cell.
                return LastPrice.ToString(InsConst.NUMBER_FORMAT_PRICE);
            }
        }

        /// <summary>
        /// 涨幅
        /// </summary>
        [DisplayName("涨跌幅")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(70)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double PriceChangeRatio
        {
            // The quote's ratio is divided by 100. A quote value of 2.5 becomes 0.025, which the
            // {0:P2} format shows as 2.50%.
            get { return H5Cache.PriceChangeRatio / 100; }
        }
        /// <summary>
        /// 涨幅
        /// </summary>
        [DisplayName("涨跌幅")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(70)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string PriceChangeRatioStr
        {
            get
            {
                // The test is on LastPrice, not on the ratio. A real 0% change still displays when
                // a price exists; only a missing price gives the marker.
                if (InsComm.DoubleEqualZero(LastPrice))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                return PriceChangeRatio.ToString(InsConst.NUMBER_FORMAT_PERCENT);
            }
        }
        /// <summary>
        /// 证券状态（交易状态）
        /// </summary>
        [DisplayName("交易状态")]
        [CellCustomImage()]
        [ColumnWidth(75)]
        [Browsable(true)]
        public string TradeStatusText
        {
            get
            {
                // Text form from the quote, passed through GetDisplayText. TradeStatus below
                // exposes the raw TradeStatusH5 value.
                return InsComm.GetDisplayText(H5Cache.TradeStatusText);
            }
        }
        #endregion
        #region 成本
        /// <summary>
        /// 原始真实成本价
        /// </summary>
        [DisplayName("成本价")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_Blue)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N3}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double OriginalRealCostPrice
        {
            get
            {
                // The argument order here is amount then cost, the reverse of DilutedCostPrice.
                // The cost is the combined figure from the OriginalRealCost property.
                return PositionCalculate.GetcostPrice(Cache.CurrentAmount, OriginalRealCost);
            }
        }
        /// <summary>
        /// 原始真实成本
        /// </summary>
        /// <remarks>
        /// 原始真实成本 = 原始真实成本 + 原始利息成本
        /// </remarks>
        [DisplayName("成本")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double OriginalRealCost
        {
            get
            {
                // For example, 10000 real cost plus 200 interest cost gives 10200. This combined
                // figure feeds the cost price, diluted cost, floating profit and both profit
                // ratios.
                return Cache.OriginalRealCost + Cache.OriginalInterestCost;
            }
        }
        /// <summary>
        /// 摊薄成本价
        /// </summary>
        [DisplayName("摊薄成本价")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_Blue)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N3}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double DilutedCostPrice
        {
            get
            {
                // The argument order is cost first, then the held quantity.
                return PositionCalculate.GettBCostPrice(DilutedCost, Cache.CurrentAmount);
            }
        }
        /// <summary>
        /// 摊薄成本
        /// </summary>
        /// <remarks>
        /// 摊薄成本 = 原始成本-原始实现收益-原始掉期收益
        /// </remarks>
        [DisplayName("摊薄成本")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(75)]
        [ColumnFont(true)]
        [Browsable(true)]
        public double DilutedCost
        {
            get
            {
                // Passes the combined cost together with the position's realised and interest
                // profit fields. TotalProfit is measured against the result.
                return PositionCalculate.GettBCost(OriginalRealCost, Cache.OriginalRealProfit, Cache.OriginalInterestProfit);
            }
        }
        #endregion
        #region 持仓
        /// <summary>
        /// 持仓市值
        /// </summary>
        [DisplayName("持仓市值")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double PositionValue
        {
            get
            {
                // Records whose stock-query AssetType is '3' take the GetBondPositionValue path.
                // The stock-query record is fetched again on every read, keyed market then code.
                if (GContext.Get<O.BizCommon.Cache.IClientCacheReader>().StockQuery.GetPK(Cache.MarketNo, Cache.ReportCode, false).AssetType == '3')
                {
                    // This path takes the quote's raw LastPrice, without the previous-close
                    // fallback, and Cache.OriginalRealCost, without interest cost. It also takes
                    // the FundId.
                    return PositionCalculate.GetBondPositionValue(Cache.FundId, Cache.MarketNo
                                            , Cache.ReportCode, Cache.OriginalRealCost, Cache.CurrentAmount, H5Cache.LastPrice
                                            , BondCacheType._0_标准);

                }

                // All other records use the LastPrice property, so a missing last price is
                // replaced here by the previous close.
                return PositionCalculate.GetPositionValue(Cache.ReportCode, Cache.MarketNo, LastPrice, Cache.CurrentAmount, BondCacheType._0_标准);
            }
        }
        /// <summary>
        /// 持仓市值
        /// </summary>
        [DisplayName("持仓市值")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string PositionValueStr
        {
            get
            {
                // The marker is shown when the value counts as zero while a non-zero quantity is
                // held. For example, 1000 shares valued at 0 show the marker, while 0 shares show
                // the formatted zero.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                // PositionValue is recomputed on each of these reads, including its stock-query
                // lookup.
                return PositionValue.ToString(InsConst.MONEY_NUMBER_FORMAT);
            }
        }
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        [DisplayName("浮动盈亏")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double FloatingProfit
        {
            get
            {
                // Floating profit compares PositionValue with the combined original cost, not with
                // the diluted cost.
                return PositionCalculate.GetFloatingProfit(PositionValue, OriginalRealCost);
            }
        }
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        [DisplayName("浮动盈亏")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string FloatingProfitStr
        {
            get
            {
                // Uses the same blank rule as PositionValueStr, keyed on PositionValue rather than
                // on the profit, so this cell blanks exactly when the value cell does.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                // A real zero profit on a valued position is formatted, not blanked.
                return FloatingProfit.ToString(InsConst.MONEY_NUMBER_FORMAT);
            }
        }
        /// <summary>
        /// 浮盈率
        /// </summary>
        [DisplayName("浮盈率")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double FloatingProfitRatio
        {
            get
            {
                // Like TotalProfitRatio, this ratio is taken over the original cost.
                return PositionCalculate.GetFloatingProfitRatio(FloatingProfit, OriginalRealCost);
            }
        }
        /// <summary>
        /// 浮盈率
        /// </summary>
        [DisplayName("浮盈率")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string FloatingProfitRatioStr
        {
            get
            {
                // The ratio blanks under the same value-and-quantity rule. A zero ratio on a
                // valued position still displays.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                // Formatted with NUMBER_FORMAT_PERCENT on the 0-to-1 style ratio returned by
                // PositionCalculate.
                return FloatingProfitRatio.ToString(InsConst.NUMBER_FORMAT_PERCENT);
            }
        }
        /// <summary>
        /// 累计盈亏
        /// </summary>
        [DisplayName("累计盈亏")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double TotalProfit
        {
            get
            {
                // Cumulative profit is measured against DilutedCost, which already deducts
                // realised and interest profit, whereas FloatingProfit uses the undiluted cost.
                return PositionCalculate.GetTotalProfit(PositionValue, DilutedCost);
            }
        }
        /// <summary>
        /// 累计盈亏
        /// </summary>
        [DisplayName("累计盈亏")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:N2}")]
        [ColumnWidth(100)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string TotalProfitStr
        {
            get
            {
                // Blanked under the same rule as the other value-based cells, keyed on
                // PositionValue and the held quantity.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                return TotalProfit.ToString(InsConst.MONEY_NUMBER_FORMAT);
            }
        }
        /// <summary>
        /// 盈亏率
        /// </summary>
        [DisplayName("盈亏率")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double TotalProfitRatio
        {
            get
            {
                // The numerator comes from the diluted cost, while the divisor argument is the
                // combined original cost.
                return PositionCalculate.GetTotalProfitRatio(TotalProfit, OriginalRealCost);
            }
        }
        /// <summary>
        /// 盈亏率
        /// </summary>
        [DisplayName("盈亏率")]
        [CellDisplayColor(0, OSkinManager.ColorSetEnum.BaseControlColorSet_riseColor, OSkinManager.ColorSetEnum.BaseControlColorSet_downColor, OSkinManager.ColorSetEnum.IndexColorSet_IndexSetFirst)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string TotalProfitRatioStr
        {
            get
            {
                // Uses the same value-and-quantity blank rule as the neighbouring ratio and profit
                // cells.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                return TotalProfitRatio.ToString(InsConst.NUMBER_FORMAT_PERCENT);
            }
        }
        /// <summary>
        /// 单元持仓比例
        /// </summary>
        [DisplayName("单元持仓比例")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(90)]
        [ColumnFont(true)]
        [Browsable(false)]
        public double AssetPositionRatio
        {
            get
            {
                // Reads the unit's AssetNetValue from AssetAssetCache, which refreshes that
                // record's access time. The arguments are net value first, then position value.
                return PositionCalculate.GetAssetPositionRatio(AssetAssetCache.AssetNetValue, PositionValue);
            }
        }
        /// <summary>
        /// 单元持仓比例
        /// </summary>
        [DisplayName("单元持仓比例")]
        [ColumnColor(OSkinManager.ColorSetEnum.IndexColorSet_BlockGradient1)]
        [CellNumberDisplayFormat(NumberDisplayFormat.自定义, "{0:P2}")]
        [ColumnWidth(90)]
        [ColumnFont(true)]
        [Browsable(true)]
        public string AssetPositionRatioStr
        {
            get
            {
                // Blanked when the position is held but valued at zero, matching the other
                // value-based cells.
                if (InsComm.DoubleEqualZero(PositionValue) && !InsComm.DoubleEqualZero(Cache.CurrentAmount))
                {
                    return InsConst.TABLE_CELL_EMPTY;
                }
                // Formatted with NUMBER_FORMAT_PERCENT; the grid attribute uses {0:P2}.
                return AssetPositionRatio.ToString(InsConst.NUMBER_FORMAT_PERCENT);
            }
        }
        #endregion
        #region 固定列
        /// <summary>
        /// 交易市场
        /// </summary>
        [DisplayName("交易市场")]
        [ColumnWidth(60)]
        [Browsable(true)]
        public string MarketName
        {
            get
            {
                // The market record's name is passed through GetDisplayText before display.
                return InsComm.GetDisplayText(MarketCache.MarketName);
            }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        [DisplayName("产品编号")]
        [Browsable(false)]
        public int FundNo
        {
            get
            {
                // Hidden column. FundNo, AssetNo and CombiId serve as key parts in the AvailCache
                // lookup.
                return Cache.FundId;
            }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        [DisplayName("产品名称")]
        [ColumnWidth(85)]
        [Browsable(true)]
        public string FundName
        {
            get
            {
                // The fund name comes from FundCache, keyed by the same FundId as FundNo.
                return InsComm.GetDisplayText(FundCache.FundName);
            }
        }
        /// <summary>
        /// 单元编号
        /// </summary>
        [DisplayName("单元编号")]
        [Browsable(false)]
        public int AssetNo
        {
            get
            {
                // Hidden; it returns the position's AssetId, the same id that keys AssetCache.
                return Cache.AssetId;
            }
        }
        /// <summary>
        /// 单元名称
        /// </summary>
        [DisplayName("单元名称")]
        [ColumnWidth(135)]
        [Browsable(true)]
        [ColumnShowSupportComboFloor(false)]
        public string AssetName
        {
            get
            {
                // The asset unit's name comes from AssetCache.
                return InsComm.GetDisplayText(AssetCache.AssetName);
            }
        }
        /// <summary>
        /// 组合编号
        /// </summary>
        [DisplayName("组合编号")]
        [Browsable(false)]
        public int CombiId
        {
            get
            {
                // Hidden; it returns the position's CombiId, the first key part of the sellable
                // lookup.
                return Cache.CombiId;
            }
        }
        /// <summary>
        /// 组合名称
        /// </summary>
        [DisplayName("组合名称")]
        [ColumnWidth(135)]
        [Browsable(true)]
        [ColumnShowSupportComboFloor(true)]
        public string CombiName
        {
            get
            {
                // The combination name comes from CombiCache.
                return InsComm.GetDisplayText(CombiCache.CombiName);
            }
        }
        /// <summary>
        /// 交易状态
        /// </summary>
        [DisplayName("交易状态")]
        [Browsable(false)]
        public string TradeStatus
        {
            get
            {
                // The raw status value from the quote. TradeStatusText shows the display form of
                // the text field instead.
                return H5Cache.TradeStatusH5;
            }
        }
        #endregion
        #endregion

        #region 重载基础
        /// <summary>
        /// This override loads nothing into the view model's fields. It only queries the two
        /// readers for the position's security.
        /// </summary>
        public override void SetValue()
        {
            // The first query passes false. If it reports IsNull, the same key is queried again
            // with true.
            IBondCache bondCache = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(
                                Cache.ReportCode, Cache.MarketNo, false);
            if (bondCache.IsNull())
            {
                // The result of this second call is not stored, so only the call itself has any
                // effect.
                GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(
                                Cache.ReportCode, Cache.MarketNo, true);
            }

            // Uses the same two-step pattern for the stock-query record, keyed market then code,
            // which PositionValue reads on every access.
            IStockQueryCache stockQueryCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().StockQuery.GetPK(Cache.MarketNo,
                                                Cache.ReportCode, false);

            if (stockQueryCache.IsNull())
            {
                // The result is discarded here as well; PositionValue performs its own lookup with
                // false.
                GContext.Get<O.BizCommon.Cache.IClientCacheReader>().StockQuery.GetPK(Cache.MarketNo
                                                , Cache.ReportCode, true);
            }
        }
        /// <summary>
        /// 基础信息
        /// </summary>
        public InsPositionViewModel()
        {
        }
        #endregion

        #region 取行情
        /// <summary>
        /// 行情
        /// </summary>
        [DisplayName("行情对象"), Browsable(false)]
        public IQuotationCache H5Cache
        {
            get
            {
                // Only a null field triggers the snapshot request. Unlike the other lookups,
                // IsNull is not checked, so once a snapshot object is held it is kept.
                if (loaclH5Cache == null)
                {
                    // Requests the snapshot for this report code and market, tagged as
                    // PositionBlock. Every quote-based column (prices, change ratio, status and
                    // position value) reads through this getter.
                    loaclH5Cache = GContext.Get<IH5Service>().GetSnapShot(Cache.ReportCode, this.Cache.MarketNo, false, ProxyQuotationType.PositionBlock, true);
                }
                else
                {
                    // Each read of a quote column refreshes the held snapshot's access time.
                    loaclH5Cache.RefreshAccessTime();
                }
                return loaclH5Cache;
            }
        }
        #endregion

        #region private字段
        /// <summary>
        /// 产品缓存
        /// </summary>        
        private IFundCache localFundCache;
        /// <summary>
        /// 单元缓存
        /// </summary>        
        private IAssetCache localAssetCache;
        /// <summary>
        /// 组合缓存
        /// </summary>        
        private ICombiCache localCombiCache;
        /// <summary>
        /// 固收证券缓存
        /// </summary>       
        private IShszFixedStockCache localFixedStockCache = null;
        /// <summary>
        /// 证券缓存
        /// </summary>       
        private IStockCache localStockCache;
        /// <summary>
        /// 交易市场缓存
        /// </summary>        
        private IMarketCache loaclMarketCache;
        /// <summary>
        /// 单元资产缓存
        /// </summary>        
        private IShszCashCache localAssetAssetCache;
        /// <summary>
        /// 行情缓存
        /// </summary>        
        private IQuotationCache loaclH5Cache;
        /// <summary>
        /// 持仓可用缓存
        /// </summary>        
        private ISpotStockInsSellEnableCache localAvailCache;
        /// <summary>
        /// 交易平台
        /// </summary>
        private int tradePlatform;
        #endregion
    }
}
