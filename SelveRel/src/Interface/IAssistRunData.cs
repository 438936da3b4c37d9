using System;

namespace SelveRel.Interface
{
    /// <summary>
    /// 辅助运行数据
    /// </summary>
    public interface IAssistRunData : IConfig
    {
        string RoleName { get; set; }

        string State { get; set; }

        string Operate { get; set; }

        int ProcessID { get; set; }

        bool IsMonitor { get; set; }

        int MainHandle { get; set; }

        int RunTime { get; set; }

        string SetupConfig { get; set; }

        string AssistInfo { get; set; }

        string Tag { get; set; }

        DateTime StartTime { get; set; }

        DateTime UpdateTime { get; set; }

        string UserName { get; set; }

        string UserPassword { get; set; }
    }
}
