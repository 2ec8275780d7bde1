/*
 * Keeps three string histories of counterparty entries in one process-wide instance. That instance
 * is loaded lazily from an XML file named BlockOpponentHistory.bin in the configured folder.
 * Callers read Instance, change the lists, then call Save, which writes the whole object back over
 * that file. A missing or unreadable file yields empty lists instead of an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using O.Common.GlobalContext;
using O.Common.Public;


namespace O.BizControl.Block
{
    public class BlockOpponentRecordEntity
    {
        private static BlockOpponentRecordEntity _Instance;
        /// <summary>
        /// 对手成交编号历史
        /// </summary>
        public List<string> OpponetContactList { get; set; }

        /// <summary>
        /// 交易对手联系人历史
        /// </summary>
        public List<string> ContactList { get; set; }

        /// <summary>
        /// 对手席位编号历史
        /// </summary>
        public List<string> OpponentSeatList { get; set; }

        public static BlockOpponentRecordEntity Instance
        {
            get
            {
                if (_Instance == null)
                {
                    // Created before the try so that, if reading or deserializing throws, the
                    // catch still has an object whose lists it can fill.
                    _Instance = new BlockOpponentRecordEntity();
                    try
                    {
                        string path = System.IO.Path.Combine(GContext.Get<IAppPath>().ConfigPath, "BlockOpponentHistory.bin");
                        _Instance = FormHelper.XmlDeserializeObject<BlockOpponentRecordEntity>(File.ReadAllText(path));
                    }
                    catch
                    {
                        _Instance.OpponetContactList = new List<string>();
                        _Instance.ContactList = new List<string>();
                        _Instance.OpponentSeatList = new List<string>();
                    }
                }
                return _Instance;
            }
        }

        public void Save()
        {
            try
            {
                string path = System.IO.Path.Combine(GContext.Get<IAppPath>().ConfigPath, "BlockOpponentHistory.bin");
                // File.CreateText truncates any existing file, so each save replaces the full
                // history rather than appending to it.
                using (StreamWriter sw = File.CreateText(path))
                {
                    sw.Write(FormHelper.ObjectSerializeXml<BlockOpponentRecordEntity>(this));
                }
            }
            catch (Exception exc)
            {
                // Save failures are only logged, so a caller cannot tell from this method whether
                // the history was written.
                GContext.Get<ILogManager>().LogException(O.BizControl.Block.Properties.Resources.SaveInsException, "BlockOpponentHistory.BlockInsIn", exc);
            }
        }     
    }
}
