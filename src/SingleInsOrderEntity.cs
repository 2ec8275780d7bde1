/*
 * Holds the data for one instruction order as plain get/set properties over backing fields,
 * extending ReqOprNoIn. Callers fill fund, asset, security, price, amount, counterparty and date
 * values directly. The security fields can also be set as a group from an IStockCache through
 * StockUpdate, or reset through StockClear. No property checks ranges or keeps any field
 * consistent with another, so validation has to happen wherever the entity is used.
 */
using O.BizCommon.Cache;
using O.BizCommon.ConstDefine;
using O.BizCommon.Entity;

namespace O.BizControl.Block
{
    /// <summary>
    /// 单支委托合约编制
    /// </summary>
    internal class SingleInsOrderEntity : ReqOprNoIn
    {
        /// <summary>
        /// Fields without an initializer start at 0 for numbers and null for strings until a caller
        /// assigns them.
        /// </summary>
        int fundId;
        /// <summary>
        /// 基金ID
        /// </summary>
        public int FundId
        {
            get { return fundId; }
            set { fundId = value; }
        }

        int assetId;
        /// <summary>
        /// 资产账户Id
        /// </summary>
        public int AssetId
        {
            get { return assetId; }
            set { assetId = value; }
        }

        /// <summary>
        /// The explicit 0 matches the default for int, so dropping the initializer would change
        /// nothing.
        /// </summary>
        int combiId = 0;
        /// <summary>
        /// 组合ID
        /// </summary>
        public int CombiId
        {
            get { return combiId; }
            set { combiId = value; }
        }

        /// <summary>
        /// This starts as null, but StockClear sets it to an empty string, so code testing only for
        /// null sees a cleared entity and a fresh one differently.
        /// </summary>
        string stockCode;
        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; }
        }

        string stockName;
        /// <summary>
        /// 证券名称
        /// </summary>
        public string StockName
        {
            get { return stockName; }
            set { stockName = value; }
        }

        /// <summary>
        /// Price, amount and balance are stored separately, and nothing here checks that InsBalance
        /// matches InsPrice times InsAmount.
        /// </summary>
        double insPrice;
        /// <summary>
        /// 委托价格
        /// </summary>
        public double InsPrice
        {
            get { return insPrice; }
            set { insPrice = value; }
        }

        /// <summary>
        /// Any int is accepted, with no check against a set of direction codes.
        /// </summary>
        int entrustDirection;
        /// <summary>
        /// 委托方向
        /// BuySell买卖方向
        /// </summary>
        public int EntrustDirection
        {
            get { return entrustDirection; }
            set { entrustDirection = value; }
        }     

        long insAmount;
        /// <summary>
        /// 委托数量
        /// </summary>
        public long InsAmount
        {
            get { return insAmount; }
            set { insAmount = value; }
        }

        double insBalance;
        /// <summary>
        /// 委托金额
        /// </summary>
        public double InsBalance
        {
            get { return insBalance; }
            set { insBalance = value; }
        }

        int stockTypeId;
        /// <summary>
        /// 证券类型
        /// </summary>
        public int StockTypeId
        {
            get { return stockTypeId; }
            set { stockTypeId = value; }
        }

        int tradeRivalNo;
        /// <summary>
        /// 交易对手Id
        /// </summary>
        public int TradeRivalNo
        {
            get { return tradeRivalNo; }
            set { tradeRivalNo = value; }
        }        

        int contactId;
        /// <summary>
        /// 往来Id
        /// </summary>
        public int ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        /// <summary>
        /// Besides direct assignment, this is written by StockUpdate from the cache and reset to 0
        /// by StockClear.
        /// </summary>
        int marketNo;
        /// <summary>
        /// 市场编号
        /// </summary>
        public int MarketNo
        {
            get { return marketNo; }
            set { marketNo = value; }
        }

        string opponentContact;
        /// <summary>
        /// 交易对手往来账号
        /// </summary>
        public string OpponentContact
        {
            get { return opponentContact; }
            set { opponentContact = value; }
        }          

        /// <summary>
        /// Starts as an empty string, unlike opponentContact and contact, which start as null.
        /// </summary>
        string opponentSeat = string.Empty;
        /// <summary>
        /// 交易对手席位
        /// </summary>
        public string OpponentSeat
        {
            get { return opponentSeat; }
            set { opponentSeat = value; }
        }   

        string contact;
        /// <summary>
        /// 证券往来账号
        /// </summary>
        public string Contact
        {
            get { return contact; }
            set { contact = value; }
        }

        /// <summary>
        /// Also starts as an empty string, so reading it before assignment gives "" rather than
        /// null.
        /// </summary>
        string agreenmentNO = string.Empty;
        /// <summary>
        /// 交易协议号
        /// </summary>
        public string AgreenmentNO
        {
            get { return agreenmentNO; }
            set { agreenmentNO = value; }
        }

        string insMemo;
        /// <summary>
        /// 委托备注
        /// </summary>
        public string InsMemo
        {
            get { return insMemo; }
            set { insMemo = value; }
        }

        int insPriority;
        /// <summary>
        /// 委托优先级
        /// </summary>
        public int InsPriority
        {
            get { return insPriority; }
            set { insPriority = value; }
        }     

        /// <summary>
        /// 证券更新
        /// </summary>
        public void StockUpdate(IStockCache cache)
        {
            // A null cache returns before any assignment and leaves the current security fields as
            // they were, so it does not clear them; call StockClear for that.
            if (null == cache)
                return;
            // These four assignments go through the properties, and StockClear resets exactly the
            // same four, keeping the two methods paired.
            MarketNo = cache.MarketNo;
            // The code comes from the cache's ReportCode, not from a field named StockCode.
            StockCode = cache.ReportCode;
            StockName = cache.StockName;
            StockTypeId = cache.StockType;
        }

        /// <summary>
        /// 证券清空
        /// </summary>
        public void StockClear()
        {
            // Strings are reset to empty rather than null, so the result differs from the state of
            // a newly created entity.
            MarketNo = 0;
            StockCode = string.Empty;
            StockName = string.Empty;
            StockTypeId = 0;
        }       

        int entrustDirectionEx;        
        /// <summary>
        /// 扩展操作码
        /// </summary>
        public int EntrustDirectionEx
        {
            get { return entrustDirectionEx; }
            set { entrustDirectionEx = value; }
        }

        /// <summary>
        /// Both dates are plain ints, and nothing checks that DueDate is on or after BeginDate.
        /// </summary>
        int beginDate;       
        /// <summary>
        /// 起息日
        /// </summary>
        public int BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; }
        }

        int dueDate;       
        /// <summary>
        /// 到期日
        /// </summary>
        public int DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }   

        string remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// Both operator values are plain ints with no range check.
        /// </summary>
        int directOperator;
        /// <summary>
        /// 直接操作
        /// </summary>
        public int DirectOperator
        {
            get { return directOperator; }
            set { directOperator = value; }
        }

        int tradeOperator;
        /// <summary>
        /// 交易操作
        /// </summary>
        public int TradeOperator
        {
            get { return tradeOperator; }
            set { tradeOperator = value; }
        }        
    }
}
