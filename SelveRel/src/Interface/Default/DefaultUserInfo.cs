using System;

namespace SelveRel.Interface.Default
{
    [Serializable]
    public class DefaultUserInfo : IUserInfo
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string UserAgent { get; set; }

        public string EMail { get; set; }
    }
}
