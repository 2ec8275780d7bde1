/*
 * Holds the input for one block trade instruction as a mutable bag of values. Each public property
 * reads and writes exactly one private field. No checks, conversions or defaults are applied, so a
 * caller fills the properties it needs before passing the object on, and reads back exactly what
 * it set. Several properties expose fields with different names, so the field name alone does not
 * tell which property a value belongs to.
 */
using O.BizCommon.EquityCache;
using O.BizControl.GridControls;

namespace O.BizControl.Block
{
	/// <summary>
	/// 大宗交易申报指令下达接口
	/// </summary>
    public class BlockInsIn
    {
        /// <summary>
        /// All fields start at their type defaults (0, '\0' or null) and nothing in this class
        /// assigns them, so any value a property note calls a default is only present if the caller
        /// sets it.
        /// </summary>
        private int m_AssetId;
        private int m_CombiId;
        /// <summary>
        /// Stores the direction code as a plain int: only 1 and 2 are documented, yet any value is
        /// kept, and it decides how InsPrice is to be read.
        /// </summary>
        private int m_EntrustDirection;
        private int m_FundId;
        /// <summary>
        /// Amount and balance are stored independently and neither is derived from the other or
        /// from InsPrice, so a caller that needs them consistent must set both, for example 1000
        /// units at 10.5 giving a balance of 10500.
        /// </summary>
        private double m_InsAmount;
        private double m_InsBalance;
        /// <summary>
        /// Begin and end dates are eight-digit YYYYMMDD integers; nothing here keeps the begin date
        /// on or before the end date or rejects a malformed value.
        /// </summary>
        private int m_InsBeginDate;
        private int m_InsEndDate;
        private double m_InsPrice;
        /// <summary>
        /// Despite its name, this field is what the InsStockId property reads and writes, so it
        /// holds the instruction's security code.
        /// </summary>
        private int m_InsStockSeat;
        /// <summary>
        /// Char codes such as target type, invest type, risk flag and instruction type are stored
        /// as given; the digit character '1' is not the same as (char)1, so callers must assign
        /// character literals for these codes.
        /// </summary>
        private char m_InsTargetType;
        private char m_Investtype;
        /// <summary>
        /// Backs the InsPriority property.
        /// </summary>
        private int m_Priority;          
        private string m_Remark;
        private char m_RiskWarningInteractive;
        private int m_TradeOperator;
        private int m_DirectOperator;
        /// <summary>
        /// These fields carry different names from the properties that expose them: this one backs
        /// TradeRivalNo, m_ContactCode backs ContactId, m_MarketType backs MarketNo,
        /// m_StatisticCode backs ReportCode, m_StockMode backs InsType, m_ContactName backs
        /// Linkman, m_Telephone backs PhoneNo, m_BrokerSeat backs RivalSeat and m_InsTargetNo backs
        /// EngagedNo, so any change must follow the property, not the field name.
        /// </summary>
        private int m_OppositePartyNo;
        private int m_ContactCode;     
        private int m_MarketType;
        private string m_StatisticCode;
        private char m_StockMode;
        private string m_ContactName;
        private string m_Telephone;
        private string m_BrokerSeat;
        private string m_InsTargetNo;

        /// <summary>
        /// 资产代码
        /// </summary>
        public int AssetId
        {
            get {
                return m_AssetId;
            }
            set {
                m_AssetId = value;
            }
        }

        /// <summary>
        /// 组合代码
        /// </summary>
        public int CombiId
        {
            get {
                return m_CombiId;
            }
            set {
                m_CombiId = value;
            }
        }

        /// <summary>
        /// 委托方向
        /// （1.融入；2.融出）
        /// </summary>
        public int EntrustDirection
        {
            get
            {
                return m_EntrustDirection;
            }
            set
            {
                m_EntrustDirection = value;
            }
        }

        /// <summary>
        /// 基金号
        /// </summary>
        public int FundId
        {
            get {
                return m_FundId;
            }
            set {
                m_FundId = value;
            }
        }

        /// <summary>
        /// 指令数量
        /// </summary>
        public double InsAmount
        {
            get
            {
                return m_InsAmount;
            }
            set
            {
                m_InsAmount = value;
            }
        }

        /// <summary>
        /// 指令金额
        /// </summary>
        public double InsBalance
        {
            get 
            {
                return m_InsBalance;
            }
            set 
            {
                m_InsBalance = value;
            }
        }

        /// <summary>
        /// 指令起始日期
        /// (格式为：YYYYMMDD)
        /// </summary>
        public int InsBeginDate
        {
            get 
            {
                return m_InsBeginDate;
            }
            set 
            {
                m_InsBeginDate = value;
            }
        }

        /// <summary>
        /// 指令终止日期
        /// (格式为：YYYYMMDD)
        /// </summary>
        public int InsEndDate
        {
            get 
            {
                return m_InsEndDate;
            }
            set 
            {
                m_InsEndDate = value;
            }
        }

        /// <summary>
        /// 指令价格
        /// (买卖方为融入方时填限价，融出方时填融出费单价)
        /// </summary>
        public double InsPrice
        {
            get 
            {
                return m_InsPrice;
            }
            set 
            {
                m_InsPrice = value;
            }
        }

        /// <summary>
        /// 指令证券
        /// </summary>
        public int InsStockId
        {
            // Reads m_InsStockSeat, the field that stores this value.
            get
            {
                return m_InsStockSeat;
            }
            set
            {
                m_InsStockSeat = value;
            }
        }

        /// <summary>
        /// 指令标的类型
        ///  (‘0’－证券交易系统证券代码，‘1’－证金公司标的代码)
        /// </summary>
        public char InsTargetType
        {
            get 
            {
                return m_InsTargetType;
            }
            set 
            {
                m_InsTargetType = value;
            }
        }

        /// <summary>
        /// 投资类型
        /// (1.自营；2.两融；3.证金)
        /// </summary>
        public char InvestType
        {
            get
            {
                return m_Investtype;
            }
            set
            {
                m_Investtype = value;
            }
        }

        /// <summary>
        /// 指令优先级
        /// </summary>
        public int InsPriority
        {
            get
            {
                return m_Priority;
            }
            set
            {
                m_Priority = value;
            }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark
        {
            get 
            {
                return m_Remark;
            }
            set 
            {
                m_Remark = value;
            }
        }

        /// <summary>
        /// 异常交易
        /// </summary>
        public char RiskWarningInteractive
        {
            get 
            {
                return m_RiskWarningInteractive;
            }
            set 
            {
                m_RiskWarningInteractive = value;
            }
        }

        /// <summary>
        /// 交易员代码
        /// 默认指令下达人所属交易员
        /// </summary>
        public int TradeOperator
        {
            // Returns 0 until assigned; no operator lookup happens here.
            get
            {
                return m_TradeOperator;
            }
            set
            {
                m_TradeOperator = value;
            }
        }

        /// <summary>
        /// 下达人
        /// 默认为当前登陆用户
        /// </summary>
        public int DirectOperator
        {
            // Returns 0 until assigned, because the current-user default described above is not
            // applied by this getter.
            get 
            {
                return m_DirectOperator;
            }
            set
            {
                m_DirectOperator = value;
            }
        }

        /// <summary>
        /// 对手户（席位）编号
        /// </summary>
        public int TradeRivalNo
        {
            get 
            {
                return m_OppositePartyNo;
            }
            set
            {
                m_OppositePartyNo = value;
            }
        }

        /// <summary>
        /// 对手户账号
        /// </summary>
        public int ContactId
        {
            get 
            {
                return m_ContactCode;
            }
            set 
            {
                m_ContactCode = value;
            }
        }      

        /// <summary>
        /// 市场类型
        /// </summary>
        public int MarketNo
        {
            get 
            {
                return m_MarketType;
            }
            set
            {
                m_MarketType = value;
            }
        }

        /// <summary>
        /// 报盘代码
        /// </summary>
        public string ReportCode
        {
            // Returns the string field as stored, so it is null when never assigned, and no
            // trimming or format check applies.
            get 
            {
                return m_StatisticCode;
            }
            set
            {
                m_StatisticCode = value;
            }
        }

        /// <summary>
        /// 指令类型
        /// （0.普通指令，1.相对指令；空则为普通指令）
        /// </summary>
        public char InsType
        {
            // An unset value reads back as '\0', which is neither '0' nor '1', and nothing in this
            // class maps it to either code.
            get 
            {
                return m_StockMode;
            }
            set
            {
                m_StockMode = value;
            }
        }

        /// <summary>
        /// 交易对手联系人
        /// </summary>
        public string Linkman
        {
            get
            {
                return m_ContactName;
            }
            set
            {
                m_ContactName = value;
            }
        }

        /// <summary>
        /// 交易对手联系人电话
        /// </summary>
        public string PhoneNo
        {
            get 
            {
                return m_Telephone;
            }
            set 
            {
                m_Telephone = value;
            }
        }

        /// <summary>
        /// 对手方席位
        /// </summary>
        public string RivalSeat
        {
            get 
            {
                return m_BrokerSeat;
            }
            set
            {
                m_BrokerSeat = value;
            }
        }

        /// <summary>
        /// 指令对手席位投资者账号/标的名称
        /// </summary>
        public string EngagedNo
        {
            get 
            {
                return m_InsTargetNo;
            }
            set
            {
                m_InsTargetNo = value;
            }
        }
        
    }
}
