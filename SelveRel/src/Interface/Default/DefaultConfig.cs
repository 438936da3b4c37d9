using System;

namespace SelveRel.Interface.Default
{
    [Serializable]
    public class DefaultConfig : IConfig
    {
        public string Index { get; set; }

        public string Name { get; set; }

        public string Account { get; set; }

        public string Server { get; set; }

        public string UrlName { get; set; }

        public string FunctionVer { get; set; }
    }
}
