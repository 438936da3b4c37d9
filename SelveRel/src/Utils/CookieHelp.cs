using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace SelveRel.Utils
{
    /// <summary>
    /// 读取 M 浏览器的 Cookie 文件（SQLite，表 cookies 的 host_key、name、value）
    /// </summary>
    public class CookieHelp
    {
        private string CookieFile { get; set; }

        public CookieHelp(string cookieFile)
        {
            // SQLite opens the path as given, so the callers' backslashes become the platform separator.
            CookieFile = cookieFile.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 该域名及其子域名的 Cookie：name=value; name2=value2；没有 Cookie 文件时为空
        /// </summary>
        public string GetCookies(string host)
        {
            List<string> cookies = new List<string>();
            if (!File.Exists(CookieFile))
            {
                return string.Empty;
            }
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + CookieFile + ";Version=3;Read Only=True"))
            using (SqliteCommand cmd = new SqliteCommand("SELECT name, value FROM cookies WHERE host_key=@host OR host_key LIKE @sub", conn))
            {
                cmd.Parameters.AddWithValue("@host", host);
                cmd.Parameters.AddWithValue("@sub", "%." + host);
                conn.Open();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        cookies.Add(reader.GetString(0) + "=" + reader.GetString(1));
                    }
                }
            }
            return string.Join("; ", cookies);
        }
    }
}
