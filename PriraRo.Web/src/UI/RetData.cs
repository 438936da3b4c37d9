/*
 * Two property-only classes hold a server reply: RetData carries a status code, a message and a
 * number-keyed map of RoleInfo records, each describing one character.
 */
using System;
using System.Collections.Generic;

namespace PriraRo.Web.UI
{
    public class RetData
    {
        public int code { get; set; }
        /// <summary>
        /// Nothing here links the integer key to a RoleInfo field such as roleid, and the map stays
        /// null until set.
        /// </summary>
        public Dictionary<int,RoleInfo> data { get; set; }
        public String msg { get; set; }
    }

    public class RoleInfo
    {
        public long accountid { get; set; }
        public string ad { get; set; }
        public string createIp  { get; set; }
        /// <summary>
        /// Creation time is a long, while lastaddlogintime is a string, so comparing the two needs
        /// a conversion first.
        /// </summary>
        public long createroletime { get; set; }
        public long fightpower { get; set; }
        public string lastaddlogintime { get; set; }
        public int level { get; set; }
        public string loginip { get; set; }
        public string roleid { get; set; }
        public string rolename { get; set; }
        public string sex { get; set; }
        public string yr_createserverid { get; set; }
        public string yr_serverid { get; set; }
    }
}
