using System;

namespace SelveRel.Interface.Default
{
    [Serializable]
    public class AssistRunData : DefaultConfig, IAssistRunData
    {
        public string RoleName { get; set; }

        /// <summary>
        /// 停止中、打开中、运行中
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 打开、停止
        /// </summary>
        public string Operate { get; set; }

        public int ProcessID { get; set; }

        public bool IsMonitor { get; set; }

        public int MainHandle { get; set; }

        /// <summary>
        /// 运行秒数
        /// </summary>
        public int RunTime { get; set; }

        public string SetupConfig { get; set; }

        public string AssistInfo { get; set; }

        public string Tag { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }
}
