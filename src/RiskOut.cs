/*
 * Carries a set of risk-related values as a plain data object: nineteen settable properties, each
 * backed by its own private field, with no logic, validation or persistence. Values start at 0,
 * 0.0 or null until a caller assigns them, so a reader cannot tell an unset number from a real
 * zero.
 */
namespace O.BizControl.Block
{
    using System.Runtime.CompilerServices;

    public class RiskOut
    {
        /// <summary>
        /// CalcValue and SetValue are the only double fields; the rest are ints or strings.
        /// </summary>
        private double calcValue;
        private int compareDirection;
        private int controlLayer;
        private int displayUnit;
        private int factLayerId;
        private int insId;
        private int insStockId;
        private int layerCollect;
        private int layerId;
        /// <summary>
        /// RemarkShort, RuleSummary and RuleTypeName are the only string fields and stay null
        /// unless something assigns them.
        /// </summary>
        private string remarkShort;
        private int riskSerialNo;
        private int ruleId;
        private string ruleSummary;
        private int ruleType;
        private string ruleTypeName;
        private double setValue;
        private int stockCollect;
        private int warnLevel;
        private int warnOperation;

        /// <summary>
        /// Leaves every field at its default; all values come from the property setters afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RiskOut()
        {
        }

        /// <summary>
        /// This setter, like every other one in the class, stores the value exactly as given, with
        /// no range, sign or null check.
        /// </summary>
        public double CalcValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.calcValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.calcValue = value;
            }
        }

        /// <summary>
        /// CompareDirection is a plain int; no constant or enum in this class limits which values
        /// it may hold.
        /// </summary>
        public int CompareDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.compareDirection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.compareDirection = value;
            }
        }

        public int ControlLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.controlLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.controlLayer = value;
            }
        }

        public int DisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.displayUnit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.displayUnit = value;
            }
        }

        /// <summary>
        /// LayerId, FactLayerId and ControlLayer are separate fields; setting one never changes the
        /// others.
        /// </summary>
        public int FactLayerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.factLayerId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.factLayerId = value;
            }
        }

        /// <summary>
        /// InsId, InsStockId, RuleId and RiskSerialNo are independent ints; nothing here links them
        /// or checks that they refer to existing records.
        /// </summary>
        public int InsId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.insId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.insId = value;
            }
        }

        public int InsStockId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.insStockId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.insStockId = value;
            }
        }

        /// <summary>
        /// LayerCollect and StockCollect are ints like the rest, so any value, including negatives,
        /// is accepted.
        /// </summary>
        public int LayerCollect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.layerCollect;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.layerCollect = value;
            }
        }

        public int LayerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.layerId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.layerId = value;
            }
        }

        public string RemarkShort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.remarkShort;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.remarkShort = value;
            }
        }

        public int RiskSerialNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.riskSerialNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.riskSerialNo = value;
            }
        }

        public int RuleId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ruleId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ruleId = value;
            }
        }

        public string RuleSummary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ruleSummary;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ruleSummary = value;
            }
        }

        public int RuleType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ruleType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ruleType = value;
            }
        }

        public string RuleTypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ruleTypeName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ruleTypeName = value;
            }
        }

        /// <summary>
        /// SetValue is an ordinary property named SetValue, not a method; it pairs with CalcValue
        /// only in type, as the class does no comparison between them.
        /// </summary>
        public double SetValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.setValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.setValue = value;
            }
        }

        public int StockCollect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.stockCollect;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.stockCollect = value;
            }
        }

        /// <summary>
        /// WarnLevel and WarnOperation are plain ints with no bounds enforced here.
        /// </summary>
        public int WarnLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.warnLevel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.warnLevel = value;
            }
        }

        public int WarnOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.warnOperation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.warnOperation = value;
            }
        }
    }
}
