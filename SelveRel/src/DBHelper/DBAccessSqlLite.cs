using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SelveRel.DBHelper
{
    /// <summary>
    /// SQLite数据库访问
    /// </summary>
    public class DBAccessSqlLite
    {
        private string DbFile { get; set; }

        public DBAccessSqlLite(string dbFile)
        {
            // SQLite opens the path as given, so the callers' backslashes become the platform separator.
            DbFile = dbFile.Replace('\\', Path.DirectorySeparatorChar);
        }

        private SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile + ";Version=3;Default Timeout=10");
            conn.Open();
            return conn;
        }

        public DataTable QueryData(string sql)
        {
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, conn))
            {
                DataTable data = new DataTable();
                adapter.Fill(data);
                return data;
            }
        }

        public int ExeSQL(string sql)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行全部语句
        /// </summary>
        public int ExeSQL(List<string> sqls)
        {
            using (SqliteConnection conn = Open())
            using (SqliteTransaction tran = conn.BeginTransaction())
            {
                int count = 0;
                foreach (string sql in sqls)
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, conn, tran))
                    {
                        count += cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
                return count;
            }
        }
    }
}
