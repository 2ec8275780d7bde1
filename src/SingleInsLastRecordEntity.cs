/*
 * Remembers the last fund, asset and EntDirection values together with three lock flags in one
 * shared object, persisted as SingleInsLastRecordEntity.xml under the config folder. The static
 * Instance getter loads the file once and caches the result; later callers share that object, and
 * Save writes its current state back. A missing or unparseable file yields empty strings with the
 * flags left false, and a failed save is logged under "OfflineControl" rather than thrown.
 */
namespace O.BizControl.Block
{
    using O.Common.GlobalContext;
    using O.Common.Public;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    public class SingleInsLastRecordEntity
    {
        /// <summary>
        /// Cached shared instance, null until Instance is first read; nothing in this class clears
        /// it.
        /// </summary>
        private static SingleInsLastRecordEntity _Instance;
        private string lastFund;
        private string lastAsset;
        private string lastEntDirection;
        /// <summary>
        /// The lock flags default to false; neither the constructor nor the fallback path in
        /// Instance sets them.
        /// </summary>
        private bool isFundLock;
        private bool isAssetLock;
        private bool isEntDirectionLock;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleInsLastRecordEntity()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            try
            {
                string path = Path.Combine(GContext.Get<IAppPath>().ConfigPath, "SingleInsLastRecordEntity.xml");
                using (StreamWriter writer = File.CreateText(path))
                {
                    writer.Write(FormHelper.ObjectSerializeXml<SingleInsLastRecordEntity>(this));
                }
            }
            catch (Exception exception)
            {
                GContext.Get<ILogManager>().LogException("保存交易面板用户最后填写数据错误", "OfflineControl", exception);
            }
        }

        public string LastFund
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastFund;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lastFund = value;
            }
        }

        public string LastAsset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastAsset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lastAsset = value;
            }
        }

        public string LastEntDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastEntDirection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lastEntDirection = value;
            }
        }

        public bool IsFundLock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isFundLock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isFundLock = value;
            }
        }

        public bool IsAssetLock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isAssetLock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isAssetLock = value;
            }
        }

        public bool IsEntDirectionLock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isEntDirectionLock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isEntDirectionLock = value;
            }
        }

        public static SingleInsLastRecordEntity Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_Instance == null)
                {
                    // Created first so the catch block has an object to reset if reading or
                    // parsing throws; it is replaced by the deserialized object when loading
                    // succeeds.
                    _Instance = new SingleInsLastRecordEntity();
                    try
                    {
                        string path = Path.Combine(GContext.Get<IAppPath>().ConfigPath, "SingleInsLastRecordEntity.xml");
                        _Instance = FormHelper.XmlDeserializeObject<SingleInsLastRecordEntity>(File.ReadAllText(path));
                    }
                    catch
                    {
                        // Fallback for a missing or bad file: the three strings become empty
                        // rather than null, while the lock flags keep false.
                        _Instance.LastFund = "";
                        _Instance.LastAsset = "";
                        _Instance.LastEntDirection = "";
                    }
                }
                return _Instance;
            }
        }
    }
}
