using System.Collections.Generic;
using PriraRo.Web.Controls;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// 监视打开的游戏
    /// </summary>
    public class Monitor
    {
        private static readonly Monitor instance = new Monitor();

        public static Monitor Instance
        {
            get { return instance; }
        }

        public List<GameList> AssistRuns { get; } = new List<GameList>();

        public bool IsRunning { get; private set; }

        public void StartWatch()
        {
            IsRunning = true;
        }
    }
}
