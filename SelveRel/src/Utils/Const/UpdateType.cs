namespace SelveRel.Utils.Const
{
    /// <summary>
    /// 工具进程通过 WM_COPYDATA 向盒子报告的内容（dwData）
    /// </summary>
    public enum UpdateType
    {
        StartTime = 1,
        ProcessID = 2,
        SaveConfig = 3,
        NewMsg = 4
    }
}
