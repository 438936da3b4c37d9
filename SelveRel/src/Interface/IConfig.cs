namespace SelveRel.Interface
{
    /// <summary>
    /// 辅助配置
    /// </summary>
    public interface IConfig
    {
        string Index { get; set; }

        string Name { get; set; }

        string Account { get; set; }

        string Server { get; set; }

        string UrlName { get; set; }

        string FunctionVer { get; set; }
    }
}
