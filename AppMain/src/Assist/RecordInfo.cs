/*
 * Keeps the monitoring heartbeat time. It is set to now on creation and again whenever Clear is
 * called.
 */
using System;
using System.Windows.Forms;
using AppMain.UI;

namespace AppMain.Assist
{
    public class RecordInfo
    {
        public RecordInfo()
        {
            ThreadHeartLastTime = DateTime.Now;
            
        }

        /// <summary>
        /// 监控线程心跳时间 2013-08-12
        /// </summary>
        public DateTime ThreadHeartLastTime { get; set; }

        public void Clear()
        {
            ThreadHeartLastTime = DateTime.Now;
        }
    }
}
