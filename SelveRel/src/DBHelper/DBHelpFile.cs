/*
 * Reads and writes rows of the SQLite table AssistRun, which holds each configured entry's run
 * state, process ID, window handle, timestamps and display text; most statements are limited to
 * the rows whose GameAssistName matches this instance. Each public method builds its SQL with
 * string.Format, passes text values through SqlText and runs the statement on a new
 * DBAccessSqlLite made from DbFile. Exceptions are caught inside each method and are not rethrown,
 * so failed reads return false, 0, an empty string or a partly filled result. The State column
 * holds literal strings: inserts, stops and aborts write "停止中", UpdateStarting writes "打开中", and
 * the start and heartbeat updates write "运行中". The Select methods turn rows into AssistRunData
 * objects and derive RunTime and the Operate label from State and StartTime.
 */
namespace SelveRel.DBHelper
{
    using SelveRel.Interface;
    using SelveRel.Interface.Default;
    using SelveRel.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Holds only the database path and the name that scopes its rows, so an instance can be
    /// serialized and used again on another call without any open connection.
    /// </summary>
    [Serializable]
    public class DBHelpFile
    {
        /// <summary>
        /// Path of the SQLite file; getDB reads it on every call, so a change takes effect on the
        /// next statement.
        /// </summary>
        public string DbFile { get; set; }
        /// <summary>
        /// Value matched against the GameAssistName column; most inserts, updates and selects use
        /// it to keep each assistant's rows apart in the shared AssistRun table.
        /// </summary>
        public string GameAssistName { get; set; }

        public DBHelpFile(string dbFile, string assistName)
        {
            DbFile = dbFile;
            GameAssistName = assistName;
        }

        /// <summary>
        /// Returns a new accessor for each call, so no accessor object is shared between methods.
        /// </summary>
        private DBAccessSqlLite getDB()
        {
            return new DBAccessSqlLite(DbFile);
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal: null becomes an empty string and each
        /// single quote is doubled. For example, O'Neil becomes O''Neil, so '{0}' becomes 'O''Neil'
        /// and the quote does not end the literal early.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        public void UpdateDB()
        {
            // Checks whether a table named AssistInfo exists and creates it if not, so calling
            // this more than once leaves an existing table unchanged.
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='AssistInfo'";
                DataTable data = db.QueryData(strSql);
                // COUNT(*) always yields one row, so this test passes whenever the query succeeds;
                // the count in that row decides whether the table is created.
                if (data.Rows.Count > 0)
                {
                    if (data.Rows[0][0].ToString().ToInt() <= 0)
                    {
                        strSql = "CREATE TABLE AssistInfo (ID VARCHAR(64) PRIMARY KEY,ConfigID VARCHAR(64),Info VARCHAR(2000))";
                        db.ExeSQL(strSql);
                    }
                }
            }
            catch (Exception e)
            {
                // A failed check or CREATE is only logged; the caller is not told that the table
                // may be missing.
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        public void ClearRunData()
        {
            DBAccessSqlLite db = getDB();
            try
            {
                // Removes every row in AssistRun, whatever its GameAssistName, unlike Delete,
                // which removes only this instance's rows.
                string strSql = "DELETE FROM AssistRun";
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        public void DeleteRunData(string configID)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                // Matches on ID alone, so rows with this ID are removed under every
                // GameAssistName.
                string strSql = "DELETE FROM AssistRun WHERE ID='" + SqlText(configID) + "'";
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        public void DeleteRunDataByUserName(string UserName)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                // Removes every row with this UserName, whatever its GameAssistName or ID.
                string strSql = "DELETE FROM AssistRun WHERE UserName='" + SqlText(UserName) + "'";
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Replaces this instance's whole row set: one DELETE of all rows with this GameAssistName,
        /// then one INSERT per config, passed to ExeSQL together as a list. An empty list leaves no
        /// rows for this name.
        /// </summary>
        public void InserRunData(List<IConfig> cfgs)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                List<string> list_Sql = new List<string>();
                string strSql = "DELETE FROM AssistRun WHERE GameAssistName='{0}'";
                strSql = string.Format(strSql, SqlText(GameAssistName));
                list_Sql.Add(strSql);
                foreach (IConfig cfg in cfgs)
                {
                    strSql = "INSERT INTO AssistRun(GameAssistName,ID,Name,FunctionVer,Account,UrlName,Server,RoleName,State,ProcessID,Runtime) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')";
                    // Each new row starts with an empty RoleName, State "停止中", and ProcessID and
                    // Runtime of 0; cfg.Index is stored as the ID.
                    strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index), SqlText(cfg.Name), SqlText(cfg.FunctionVer), SqlText(cfg.Account), SqlText(cfg.UrlName), SqlText(cfg.Server), string.Empty, "停止中", 0, 0);
                    list_Sql.Add(strSql);
                }
                db.ExeSQL(list_Sql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Inserts one row with the same defaults as the list overload but deletes nothing first,
        /// so any existing row with the same GameAssistName and ID is left in place.
        /// </summary>
        public void InserRunData(IConfig cfg)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "INSERT INTO AssistRun(GameAssistName,ID,Name,FunctionVer,Account,UrlName,Server,RoleName,State,ProcessID,Runtime) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index), SqlText(cfg.Name), SqlText(cfg.FunctionVer), SqlText(cfg.Account), SqlText(cfg.UrlName), SqlText(cfg.Server), string.Empty, "停止中", 0, 0);
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only when the first matching row has State "运行中". No row, any other state,
        /// or an exception gives false.
        /// </summary>
        public bool CheckRun(string configID)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "SELECT State FROM AssistRun WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(configID));
                DataTable data = db.QueryData(strSql);
                if (data.Rows.Count > 0)
                {
                    if (data.Rows[0]["State"].ToString() == "运行中")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Deletes any row with this GameAssistName and cfg.Index, then inserts a fresh one that
        /// also carries UserName and Password. Calling it twice for the same config therefore
        /// leaves a single row.
        /// </summary>
        public void InserRemoteRunData(IConfig cfg, string userName, string userPassword)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                List<string> list_sql = new List<string>();
                string strSql = "DELETE FROM AssistRun WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index));
                list_sql.Add(strSql);
                strSql = "INSERT INTO AssistRun(GameAssistName,ID,Name,FunctionVer,Account,UrlName,Server,RoleName,State,ProcessID,Runtime,UserName,Password) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')";
                // The last two format arguments fill {11} and {12}; the middle defaults match
                // InserRunData, with State "停止中" and ProcessID and Runtime of 0.
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index), SqlText(cfg.Name), SqlText(cfg.FunctionVer), SqlText(cfg.Account), SqlText(cfg.UrlName), SqlText(cfg.Server), string.Empty, "停止中", 0, 0, SqlText(userName), SqlText(userPassword));
                list_sql.Add(strSql);
                db.ExeSQL(list_sql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Copies the config's fields and the role name into the existing row, sets State to "运行中"
        /// and stamps UpdateTime. StartTime and ProcessID are not changed, and no row is added when
        /// none matches.
        /// </summary>
        public void UpdateStartRun(IConfig cfg, string RoleName)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET Name='{2}',FunctionVer='{3}',Account='{4}',UrlName='{5}',Server='{6}',RoleName='{7}',State='{8}',UpdateTime='{9}' WHERE GameAssistName='{0}' AND ID='{1}'";
                // The timestamp format "yyyy/MM/dd HH:mm:ss" is shared by every writer here. In
                // .NET the "/" is replaced by the current culture's date separator, and the Select
                // methods parse the value back with Convert.ToDateTime.
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index), SqlText(cfg.Name), SqlText(cfg.FunctionVer), SqlText(cfg.Account), SqlText(cfg.UrlName), SqlText(cfg.Server), SqlText(RoleName), "运行中", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Returns the row to the stopped state: it clears RoleName, sets State to "停止中" and zeroes
        /// both Runtime and ProcessID. UpdateAbort does the same but keeps Runtime.
        /// </summary>
        public void UpdateStop(string id)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET RoleName='',State='停止中',Runtime=0,ProcessID=0 WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Marks the row as opening. If the first UPDATE, which also sets Tag to 'ISOPEN', throws
        /// for any reason, the catch retries without Tag, so State is still set when writing Tag
        /// fails.
        /// </summary>
        public void UpdateStarting(string id)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET State='打开中',Tag='ISOPEN' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id));
                db.ExeSQL(strSql);
            }
            catch (Exception)
            {
                // Only the failure of this second attempt is logged; the first exception is
                // discarded.
                try
                {
                    string strSql = "Update AssistRun SET State='打开中' WHERE GameAssistName='{0}' AND ID='{1}'";
                    strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id));
                    db.ExeSQL(strSql);
                }
                catch (Exception ex)
                {
                    LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Like UpdateStop but leaves Runtime as it was; only RoleName, State and ProcessID are
        /// reset.
        /// </summary>
        public void UpdateAbort(string id)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET RoleName='',State='停止中',ProcessID=0 WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Resets every row of this instance that uses the given process ID and returns the ID of
        /// the first row found, or an empty string if none was found or an error occurred.
        /// </summary>
        public string UpdateAbortByProcessID(int processid)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                // The SELECT runs before the UPDATE because the UPDATE sets ProcessID to 0, after
                // which no row would match. This SELECT matches on ProcessID alone, while the
                // UPDATE also requires this GameAssistName.
                string strSql = "SELECT ID FROM AssistRun WHERE ProcessID='{0}'";
                strSql = string.Format(strSql, processid);
                DataTable data = db.QueryData(strSql);

                strSql = "Update AssistRun SET RoleName='',State='停止中',ProcessID=0 WHERE GameAssistName='{0}' AND ProcessID={1}";
                strSql = string.Format(strSql, SqlText(GameAssistName), processid);
                db.ExeSQL(strSql);

                if (data.Rows.Count > 0)
                {
                    // Only the first row's ID is returned, even when several rows share the
                    // process ID.
                    return data.Rows[0]["ID"].ToStringByCheck();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Records the launched process and its main window handle, sets State to "运行中" and stamps
        /// UpdateTime. StartTime is not touched, so the Select methods still see it as empty.
        /// </summary>
        public void UpdateProcessID(string id, int ProcessID, int MainHandle)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "UPDATE AssistRun SET ProcessID='{2}',State='{3}',UpdateTime='{4}',MainHandle='{5}' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), ProcessID, "运行中", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), MainHandle);
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Sets StartTime and UpdateTime to the same current time, resets Runtime to 0 and stores
        /// the process ID. The Select methods call this for rows that have a process but no
        /// StartTime, so later reads can compute RunTime.
        /// </summary>
        public void UpdateStartTime(string id, int processId)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "UPDATE AssistRun SET State='{2}',StartTime='{3}',UpdateTime='{3}',Runtime=0, ProcessID='{4}' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), "运行中", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), processId);
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Writes the info text into the AssistInfo column of the row with this GameAssistName and
        /// ID.
        /// </summary>
        public void UpdateAssistInfo(string id, string info)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "UPDATE AssistRun SET AssistInfo='{2}' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), SqlText(info));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Updates only the config-derived columns; State, process and timing columns keep their
        /// values, and no row is added when none matches.
        /// </summary>
        public void UpdateSaveConfig(IConfig cfg)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET Name='{2}',FunctionVer='{3}',Account='{4}',UrlName='{5}',Server='{6}' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(cfg.Index), SqlText(cfg.Name), SqlText(cfg.FunctionVer), SqlText(cfg.Account), SqlText(cfg.UrlName), SqlText(cfg.Server));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Refreshes UpdateTime, ProcessID and RoleName and forces State back to "运行中", whatever
        /// the state was before.
        /// </summary>
        public void UpdateTime(string id, int ProcessID, string RoleName)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET UpdateTime='{2}',ProcessID='{3}',RoleName='{4}',State='运行中' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), ProcessID, SqlText(RoleName));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Heartbeat that also stores info text and the window handle. The State&lt;&gt;'关闭'
        /// condition leaves rows in that state untouched, so this update cannot turn them back to
        /// "运行中".
        /// </summary>
        public void UpdateTimeAndInfo(string id, int ProcessID, string RoleName, string info, int mainHandle)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET UpdateTime='{2}',ProcessID='{3}',RoleName='{4}',AssistInfo='{5}',State='运行中',MainHandle='{6}' WHERE GameAssistName='{0}' AND ID='{1}' AND State<>'关闭'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), ProcessID, SqlText(RoleName), SqlText(info), mainHandle);
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Matches on ProcessID instead of ID and only refreshes UpdateTime. The format arguments
        /// are out of order: {1} is the process ID and {2} is the timestamp.
        /// </summary>
        public void UpdateHartLasttime(int ProcessID)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET UpdateTime='{2}' WHERE GameAssistName='{0}' AND ProcessID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), ProcessID, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Stores an arbitrary tag string for one row; UpdateStarting also writes this column,
        /// using the value 'ISOPEN'.
        /// </summary>
        public void UpdateTag(string id, string value)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET Tag='{2}' WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), SqlText(value));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Writes 1 or 0 without quotes; SelectRunData reads the column back through ToBoolean.
        /// </summary>
        public void UpdateIsMonitor(string id, bool isMonitor)
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "Update AssistRun SET IsMonitor={2} WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(id), isMonitor ? "1" : "0");
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Removes only this instance's rows. ClearRunData empties the whole table.
        /// </summary>
        public void Delete()
        {
            DBAccessSqlLite db = getDB();
            try
            {
                string strSql = "DELETE FROM AssistRun WHERE GameAssistName='{0}'";
                strSql = string.Format(strSql, SqlText(GameAssistName));
                db.ExeSQL(strSql);
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Builds the display list for this instance. The ordering puts UrlName in descending
        /// order, then sorts by Name and then ID. The constant 'N' prefix does not change the order
        /// of names that are not null.
        /// </summary>
        public List<IAssistRunData> SelectRunData()
        {
            DBAccessSqlLite db = getDB();
            List<IAssistRunData> list_IAssistRunData = new List<IAssistRunData>();
            try
            {
                string strSql = "SELECT * FROM AssistRun WHERE GameAssistName='{0}' ORDER BY UrlName DESC,'N'||Name,ID";
                strSql = string.Format(strSql, SqlText(GameAssistName));
                DataTable data = db.QueryData(strSql);
                foreach (DataRow row in data.Rows)
                {
                    // A row with a live process but no StartTime gets one written to the database.
                    // The in-memory row still has its old State and an empty StartTime, so on this
                    // pass the row reports no RunTime; the next call computes it.
                    if (row["ProcessID"].ToInt() > 0 && string.IsNullOrEmpty(row["StartTime"].ToString()))
                    {
                        UpdateStartTime(row["ID"].ToString(), row["ProcessID"].ToInt());
                        // This changes only the local DataTable; the Runtime column is not mapped
                        // into runData below.
                        row["Runtime"] = 0;
                    }
                    IAssistRunData runData = new AssistRunData(){Index = row["ID"].ToString(), Name = row["Name"].ToString(), Account = row["Account"].ToString(), Server = row["Server"].ToString(), UrlName = row["UrlName"].ToString(), FunctionVer = row["FunctionVer"].ToString(), RoleName = row["RoleName"].ToString(), State = row["State"].ToString(), ProcessID = row["ProcessID"].ToInt(), IsMonitor = row["IsMonitor"].ToBoolean(), MainHandle = row["MainHandle"].ToInt()};
                    if (!string.IsNullOrEmpty(row["UpdateTime"].ToString()))
                    {
                        // An empty UpdateTime leaves the property at its default; a value that
                        // cannot be parsed throws and ends the whole loop through the outer catch,
                        // which returns the rows collected so far.
                        runData.UpdateTime = Convert.ToDateTime(row["UpdateTime"].ToString());
                    }
                    // An empty catch keeps a missing or unreadable Tag column from discarding the
                    // row; Tag then keeps its default.
                    try
                    {
                        runData.Tag = row["Tag"].ToString();
                    }
                    catch
                    {
                    }
                    // RunTime is the number of whole seconds since StartTime, truncated by the int
                    // cast. For example, StartTime 10:00:00 and now 10:02:30 give 150. Rows that
                    // are not running keep the default RunTime.
                    if (runData.State == "运行中")
                    {
                        if (!string.IsNullOrEmpty(row["StartTime"].ToString()))
                        {
                            DateTime dtStart = Convert.ToDateTime(row["StartTime"].ToString());
                            TimeSpan cha = DateTime.Now.Subtract(dtStart);
                            runData.RunTime = (int)cha.TotalSeconds;
                        }
                        // Operate holds the action label offered for the row: "停止" for a running
                        // row and "打开" for every other state.
                        runData.Operate = "停止";
                    }
                    else
                    {
                        runData.Operate = "打开";
                    }
                    try
                    {
                        runData.AssistInfo = row["AssistInfo"].ToString();
                    }
                    catch
                    {
                    }
                    
                    // Every row gets the same SetupConfig label, "设置".
                    runData.SetupConfig = "设置";
                    list_IAssistRunData.Add(runData);
                }
                return list_IAssistRunData;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return list_IAssistRunData;
            }
        }

        /// <summary>
        /// Returns this instance's rows that have a process ID above 0, including UserName and
        /// Password, in no set order. It does not repair StartTime and does not compute RunTime or
        /// labels.
        /// </summary>
        public List<IAssistRunData> SelectOnlineRoles()
        {
            DBAccessSqlLite db = getDB();
            List<IAssistRunData> list_IAssistRunData = new List<IAssistRunData>();
            try
            {
                string strSql = "SELECT * FROM AssistRun WHERE GameAssistName='{0}' AND ProcessID>0";
                strSql = string.Format(strSql, SqlText(GameAssistName));
                DataTable data = db.QueryData(strSql);
                foreach (DataRow row in data.Rows)
                {
                    IAssistRunData runData = new AssistRunData(){Index = row["ID"].ToString(), Name = row["Name"].ToString(), Account = row["Account"].ToString(), Server = row["Server"].ToString(), UrlName = row["UrlName"].ToString(), FunctionVer = row["FunctionVer"].ToString(), RoleName = row["RoleName"].ToString(), State = row["State"].ToString(), ProcessID = row["ProcessID"].ToInt(), IsMonitor = row["IsMonitor"].ToBoolean(), UserName = row["UserName"].ToString(), UserPassword = row["Password"].ToString(), MainHandle = row["MainHandle"].ToInt()};
                    list_IAssistRunData.Add(runData);
                }
                return list_IAssistRunData;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return list_IAssistRunData;
            }
        }

        /// <summary>
        /// Same steps as SelectRunData, including the StartTime repair and the RunTime calculation,
        /// but it also maps UserName and Password and does not read Tag.
        /// </summary>
        public List<IAssistRunData> SelectRemoteRunData()
        {
            DBAccessSqlLite db = getDB();
            List<IAssistRunData> list_IAssistRunData = new List<IAssistRunData>();
            try
            {
                string strSql = "SELECT * FROM AssistRun WHERE GameAssistName='{0}' ORDER BY UrlName DESC,'N'||Name,ID";
                strSql = string.Format(strSql, SqlText(GameAssistName));
                DataTable data = db.QueryData(strSql);
                foreach (DataRow row in data.Rows)
                {
                    if (row["ProcessID"].ToInt() > 0 && string.IsNullOrEmpty(row["StartTime"].ToString()))
                    {
                        UpdateStartTime(row["ID"].ToString(), row["ProcessID"].ToInt());
                        row["Runtime"] = 0;
                    }

                    // UserName and Password are read from their columns here. A row inserted by
                    // InserRunData, which leaves these columns unset, gives whatever ToString
                    // returns for the stored value.
                    IAssistRunData runData = new AssistRunData(){Index = row["ID"].ToString(), Name = row["Name"].ToString(), Account = row["Account"].ToString(), Server = row["Server"].ToString(), UrlName = row["UrlName"].ToString(), FunctionVer = row["FunctionVer"].ToString(), RoleName = row["RoleName"].ToString(), State = row["State"].ToString(), ProcessID = row["ProcessID"].ToInt(), IsMonitor = row["IsMonitor"].ToBoolean(), UserName = row["UserName"].ToString(), UserPassword = row["Password"].ToString(), MainHandle = row["MainHandle"].ToInt()};
                    if (!string.IsNullOrEmpty(row["UpdateTime"].ToString()))
                    {
                        runData.UpdateTime = Convert.ToDateTime(row["UpdateTime"].ToString());
                    }

                    if (runData.State == "运行中")
                    {
                        if (!string.IsNullOrEmpty(row["StartTime"].ToString()))
                        {
                            DateTime dtStart = Convert.ToDateTime(row["StartTime"].ToString());
                            TimeSpan cha = DateTime.Now.Subtract(dtStart);
                            runData.RunTime = (int)cha.TotalSeconds;
                        }
                        runData.Operate = "停止";
                    }
                    else
                    {
                        runData.Operate = "打开";
                    }
                    try
                    {
                        runData.AssistInfo = row["AssistInfo"].ToString();
                    }
                    catch
                    {
                    }
                    runData.SetupConfig = "设置";
                    list_IAssistRunData.Add(runData);
                }
                return list_IAssistRunData;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return list_IAssistRunData;
            }
        }

        /// <summary>
        /// Returns a new empty AssistRunData when no row matches or an error occurs, never null. If
        /// several rows match, each one overwrites runData and the last one is returned.
        /// </summary>
        public IAssistRunData SelectRemoteSingleRunData(string configID)
        {
            DBAccessSqlLite db = getDB();
            IAssistRunData runData = new AssistRunData();
            try
            {
                string strSql = "SELECT * FROM AssistRun WHERE GameAssistName='{0}' AND ID='{1}'";
                strSql = string.Format(strSql, SqlText(GameAssistName), SqlText(configID));
                DataTable data = db.QueryData(strSql);
                foreach (DataRow row in data.Rows)
                {
                    // Same StartTime repair as in SelectRunData: the database row is updated, but
                    // this pass still reads the old empty StartTime, so RunTime stays at its
                    // default.
                    if (row["ProcessID"].ToInt() > 0 && string.IsNullOrEmpty(row["StartTime"].ToString()))
                    {
                        UpdateStartTime(row["ID"].ToString(), row["ProcessID"].ToInt());
                        row["Runtime"] = 0;
                    }

                    // Unlike the list readers, this one does not copy UpdateTime or Tag from the
                    // row.
                    runData = new AssistRunData(){Index = row["ID"].ToString(), Name = row["Name"].ToString(), Account = row["Account"].ToString(), Server = row["Server"].ToString(), UrlName = row["UrlName"].ToString(), FunctionVer = row["FunctionVer"].ToString(), RoleName = row["RoleName"].ToString(), State = row["State"].ToString(), ProcessID = row["ProcessID"].ToInt(), IsMonitor = row["IsMonitor"].ToBoolean(), UserName = row["UserName"].ToString(), UserPassword = row["Password"].ToString(), MainHandle = row["MainHandle"].ToInt()};

                    if (runData.State == "运行中")
                    {
                        if (!string.IsNullOrEmpty(row["StartTime"].ToString()))
                        {
                            DateTime dtStart = Convert.ToDateTime(row["StartTime"].ToString());
                            TimeSpan cha = DateTime.Now.Subtract(dtStart);
                            runData.RunTime = (int)cha.TotalSeconds;
                        }
                        runData.Operate = "停止";
                    }
                    else
                    {
                        runData.Operate = "打开";
                    }
                    try
                    {
                        runData.AssistInfo = row["AssistInfo"].ToString();
                    }
                    catch
                    {
                    }
                    runData.SetupConfig = "设置";
                }
                return runData;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return runData;
            }
        }

        /// <summary>
        /// Looks up by ID across every GameAssistName and returns the first row's ProcessID. It
        /// returns 0 when nothing matches or an error occurs.
        /// </summary>
        public int GetProcessID(string configID)
        {
            DBAccessSqlLite db = getDB();
            int processID = 0;
            try
            {
                string strSql = "SELECT ProcessID FROM AssistRun WHERE ID='{0}'";
                strSql = string.Format(strSql, SqlText(configID));
                DataTable data = db.QueryData(strSql);
                if (data.Rows.Count > 0)
                {
                    processID = data.Rows[0]["ProcessID"].ToInt();
                }

                return processID;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return processID;
            }
        }

        /// <summary>
        /// Returns the MainHandle of the first row with this process ID, under any GameAssistName,
        /// or 0 when there is none.
        /// </summary>
        public int GetMainHandle(int ProcessID)
        {
            DBAccessSqlLite db = getDB();
            int mainHandle = 0;
            try
            {
                string strSql = "SELECT MainHandle FROM AssistRun WHERE ProcessID='{0}'";
                strSql = string.Format(strSql, ProcessID);
                DataTable data = db.QueryData(strSql);
                if (data.Rows.Count > 0)
                {
                    mainHandle = data.Rows[0]["MainHandle"].ToInt();
                }
                return mainHandle;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return mainHandle;
            }
        }

        /// <summary>
        /// The same lookup keyed on UserName; 0 means no row matched or the query failed.
        /// </summary>
        public int GetMainHandle(string UserName)
        {
            DBAccessSqlLite db = getDB();
            int mainHandle = 0;
            try
            {
                string strSql = "SELECT MainHandle FROM AssistRun WHERE UserName='{0}'";
                strSql = string.Format(strSql, SqlText(UserName));
                DataTable data = db.QueryData(strSql);
                if (data.Rows.Count > 0)
                {
                    mainHandle = data.Rows[0]["MainHandle"].ToInt();
                }
                return mainHandle;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return mainHandle;
            }
        }

        /// <summary>
        /// Collects every non-zero ProcessID in the table, under all GameAssistName values. A
        /// process ID shared by several rows appears once for each row.
        /// </summary>
        public List<int> GetAllProcessID()
        {
            DBAccessSqlLite db = getDB();
            List<int> list = new List<int>();
            try
            {
                string strSql = "SELECT ProcessID FROM AssistRun WHERE ProcessID<>0";
                DataTable data = db.QueryData(strSql);
                foreach (DataRow row in data.Rows)
                {
                    list.Add(row["ProcessID"].ToInt());
                }

                return list;
            }
            catch (Exception e)
            {
                LogUtil.WriteErrLog(e.Message, e.StackTrace);
                return list;
            }
        }
    }
}
