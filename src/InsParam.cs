/*
 * Keeps five string settings in one shared object that is loaded from InsParam.xml in the
 * application's config folder on first access and written back by Save. The static Intance getter
 * builds the object once and caches it, so every later caller gets the same instance and sees
 * changes made through it. Save must be called on that instance for changes to persist. If the
 * file is missing or cannot be read or parsed, every setting starts at "0" instead, and a failed
 * save is only logged.
 */
namespace O.BizControl.Block
{
    using O.BizControl.Block.Properties;
    using O.Common.GlobalContext;
    using O.Common.Public;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    public class InsParam
    {
        /// <summary>
        /// Cached shared instance; it stays null until Intance is first read and nothing in this
        /// class resets it.
        /// </summary>
        private static InsParam intance;
        /// <summary>
        /// Backing fields for the five settings; they are null on a new object and receive "0" only
        /// in the fallback path of Intance.
        /// </summary>
        private string roundMode;
        private string needConfirm;
        private string needTips;
        private string nextFocus;
        private string riskFocus;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsParam()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            try
            {
                string path = Path.Combine(GContext.Get<IAppPath>().ConfigPath, "InsParam.xml");
                using (StreamWriter writer = File.CreateText(path))
                {
                    writer.Write(FormHelper.ObjectSerializeXml<InsParam>(this));
                }
            }
            catch (Exception exception)
            {
                GContext.Get<ILogManager>().LogException(Resources.SaveInsException, "OfflineControl", exception);
            }
        }

        public string RoundMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.roundMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.roundMode = value;
            }
        }

        public string NeedConfirm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.needConfirm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.needConfirm = value;
            }
        }

        public string NeedTips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.needTips;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.needTips = value;
            }
        }

        public string NextFocus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.nextFocus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.nextFocus = value;
            }
        }

        public string RiskFocus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.riskFocus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.riskFocus = value;
            }
        }

        public static InsParam Intance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (intance == null)
                {
                    // A plain object is created first so the catch block has something to fill if
                    // reading or parsing throws; on success it is replaced by the deserialized
                    // object.
                    intance = new InsParam();
                    try
                    {
                        string path = Path.Combine(GContext.Get<IAppPath>().ConfigPath, "InsParam.xml");
                        intance = FormHelper.XmlDeserializeObject<InsParam>(File.ReadAllText(path));
                    }
                    catch
                    {
                        // Reached when the file is absent, unreadable or not parseable: every
                        // setting falls back to "0", and nothing is written to disk until Save
                        // runs.
                        intance.RoundMode = "0";
                        intance.NeedConfirm = "0";
                        intance.NeedTips = "0";
                        intance.NextFocus = "0";
                        intance.RiskFocus = "0";
                    }
                }
                return intance;
            }
        }
    }
}
