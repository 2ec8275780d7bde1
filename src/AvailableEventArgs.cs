/*
 * Event argument that carries a list of availability entries. The constructor starts the list
 * empty, so a handler can read or add to AvailableInfos without a null check unless someone
 * assigns null to it.
 */
using System;
using System.Collections.Generic;
using O.EquityCommon;

namespace O.BizControl.Block
{
    /// <summary>
    /// 可用信息的事件参数
    /// </summary>
    public class AvailableEventArgs : EventArgs
    {
        /// <summary>
        /// 构建事件参数
        /// </summary>
        public AvailableEventArgs()
        {
            AvailableInfos = new List<AvailableShow>();
        }

        /// <summary>
        /// 可用信息
        /// </summary>
        private List<AvailableShow> availableShows;

        /// <summary>
        /// 可用信息
        /// </summary>
        public List<AvailableShow> AvailableInfos { get => availableShows; set => availableShows = value; }
    }
}
