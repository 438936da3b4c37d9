/*
 * Keeps a table of run records for each assist, one record per configuration ID, and moves each
 * record between stopped, opening and running labels as processes are launched, refreshed and
 * ended. DBHelpMem holds every table in one static concurrent dictionary keyed by assist name, so
 * all instances built with the same name share the same records, and each table is guarded by
 * locking its inner dictionary. DBHelp exposes the same operations and forwards each one to either
 * a file-backed store or the in-memory one. It raises StateChanged after the status transitions.
 * In DBHelpMem a table exists only after the list form of InserRunData has run; until then the
 * other calls find no table and do nothing or return defaults, and every exception is logged
 * instead of rethrown.
 */
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SelveRel.DBHelper
{
    /// <summary>
    /// 内存数据库
    /// (用于多辅助模式)
    /// </summary>
    [Serializable]
    public class DBHelpMem
    {
        /// <summary>
        /// 辅助插件数据
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, AssistRunData>> _Datas = new ConcurrentDictionary<string, Dictionary<string, AssistRunData>>();

        /// <summary>
        /// The outer key is the assist name and the inner key is the configuration ID
        /// (IConfig.Index). Because the backing field is static, the tables outlive any single
        /// DBHelpMem and are shared by every instance.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, AssistRunData>> Datas
        {
            get { return _Datas; }
            set { _Datas = value; }
        }

        /// <summary>
        /// Selects which table in the shared dictionary this instance reads and writes. Changing it
        /// after construction points every later call at a different table.
        /// </summary>
        public string GameAssistName
        {
            get;
            set;
        }

        #region "内存数据库"
        /// <summary>
        /// Only binds the instance to an assist name and creates no table, so calls made before
        /// InserRunData(list) find nothing.
        /// </summary>
        public DBHelpMem(string assistName)
        {
            this.GameAssistName = assistName;
        }

        public DBHelpMem(string dbFile, string assistName)
        {
            this.GameAssistName = assistName;
        }

        /// <summary>
        /// Removes one record under the table lock. A missing table makes this a no-op, and any
        /// exception is logged rather than rethrown.
        /// </summary>
        public void DeleteRunData(string configID)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        // Removal only happens when the record exists, so an unknown ID does nothing.
                        if (Datas[this.GameAssistName].ContainsKey(configID))
                        {
                            Datas[this.GameAssistName].Remove(configID);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds this assist's table from scratch: records whose IDs are not in cfgs are
        /// dropped, and each config gets a fresh stopped record. Duplicate Index values are not an
        /// error; the later config overwrites the earlier one because the indexer assigns rather
        /// than adds. A null cfgs throws inside the try and is logged, leaving an empty table
        /// behind, since the replacement happens before the loop.
        /// </summary>
        public void InserRunData(List<IConfig> cfgs)
        {
            //清空
            try
            {
                // Assigning through the ConcurrentDictionary indexer adds or replaces the entry,
                // so this is also the call that creates the table the first time.
                Datas[this.GameAssistName] = new Dictionary<string, AssistRunData>();
                lock (Datas[this.GameAssistName])
                {
                    foreach (IConfig cfg in cfgs)
                    {
                        // Every new record starts in the same state UpdateStop leaves behind:
                        // ProcessID and MainHandle are 0, monitoring is on, and Operate holds the
                        // open label.
                        Datas[this.GameAssistName][cfg.Index] = new AssistRunData()
                        {
                            Index = cfg.Index,
                            Name = cfg.Name,
                            Account = cfg.Account,
                            Server = cfg.Server,
                            UrlName = cfg.UrlName,
                            FunctionVer = cfg.FunctionVer,
                            RoleName = string.Empty,
                            State = "停止中",
                            Operate = "打开",
                            ProcessID = 0,
                            IsMonitor = true,
                            MainHandle = 0,
                            RunTime = 0,
                            SetupConfig = "设置"
                           ,AssistInfo=string.Empty
                        };
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Adds or overwrites a single record, but only when the table already exists. Before the
        /// list overload has run for this assist name, the config is silently ignored. An existing
        /// record with the same Index is replaced, and its process and run-time data are lost.
        /// </summary>
        public void InserRunData(IConfig item)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        Datas[this.GameAssistName][item.Index] = new AssistRunData()
                        {
                            Index = item.Index,
                            Name = item.Name,
                            Account = item.Account,
                            Server = item.Server,
                            UrlName = item.UrlName,
                            FunctionVer = item.FunctionVer,
                            RoleName = string.Empty,
                            State = "停止中",
                            Operate = "打开",
                            ProcessID = 0,
                            IsMonitor = true,
                            MainHandle = 0,
                            RunTime = 0,
                            SetupConfig = "设置"
                            ,AssistInfo= string.Empty
                        };
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only when State holds the running label set by UpdateProcessID,
        /// UpdateStartTime or UpdateTimeAndInfo. An unknown configID makes the indexer throw
        /// KeyNotFoundException, which the catch turns into false, so callers see "not running" and
        /// "not found" the same way.
        /// </summary>
        public bool CheckRun(string configID)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        if (Datas[this.GameAssistName][configID].State == "运行中")
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Performs a full reset to stopped, clearing the role name, process ID, main handle and
        /// run time. Unlike UpdateAbort it also zeroes MainHandle and RunTime. Neither method
        /// touches Tag, so a Tag set by UpdateStarting stays in place.
        /// </summary>
        public void UpdateStop(string configID)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        // AssistRunData must be a reference type, since its members are assigned
                        // through indexers and KeyValuePair.Value, so these changes act on the
                        // stored record. An unknown configID throws here and is logged.
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.RoleName = string.Empty;
                        item.State = "停止中";
                        item.Operate = "打开";
                        item.ProcessID = 0;
                        item.MainHandle = 0;
                        item.RunTime = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Marks a launch in progress by setting Tag to the fixed value and State to the opening
        /// label. Operate, ProcessID and the other fields stay as they were until UpdateProcessID
        /// or UpdateStartTime records the process.
        /// </summary>
        public void UpdateStarting(string configID)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.Tag = "ISOPEN";
                        item.State = "打开中";
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Performs a partial reset: it clears the role name and process ID and sets the stopped
        /// labels. MainHandle and RunTime keep their values from the last run.
        /// </summary>
        public void UpdateAbort(string configID)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.RoleName = string.Empty;
                        item.ProcessID = 0;
                        item.State = "停止中";
                        item.Operate = "打开";
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Scans for the first record whose ProcessID equals processid, resets it the way
        /// UpdateAbort does, and returns its Index. Returns an empty string when nothing matches,
        /// when the table is missing, or when an exception occurs. Passing 0 matches the first
        /// record whose ProcessID is 0, such as a stopped or still-opening one, and resets that
        /// record.
        /// </summary>
        public string UpdateAbortByProcessID(int processid)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        foreach (KeyValuePair<string, AssistRunData> item in Datas[this.GameAssistName])
                        {
                            if (item.Value.ProcessID == processid)
                            {
                                item.Value.RoleName = string.Empty;
                                item.Value.ProcessID = 0;
                                item.Value.State = "停止中";
                                item.Value.Operate = "打开";
                                // Returning inside the foreach ends the scan at the first match,
                                // so if two records share a process ID only one is reset. Only
                                // record fields change, never the dictionary itself, so
                                // enumeration is not disturbed.
                                return item.Value.Index;
                            }
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Records the launched process and its main handle, sets the running labels and refreshes
        /// UpdateTime. Unlike UpdateStartTime, it leaves StartTime and RunTime unchanged.
        /// </summary>
        public void UpdateProcessID(string configID, int ProcessID, int MainHandle)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.ProcessID = ProcessID;
                        item.State = "运行中";
                        item.Operate = "停止";
                        item.UpdateTime = DateTime.Now;
                        item.MainHandle = MainHandle;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Begins a new run: sets the running labels, stamps StartTime and UpdateTime, and resets
        /// RunTime to 0, while MainHandle keeps its value. The two DateTime.Now reads are separate
        /// calls, so the two stamps can differ by a few ticks.
        /// </summary>
        public void UpdateStartTime(string configID, int processId)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.State = "运行中";
                        item.Operate = "停止";
                        item.StartTime = DateTime.Now;
                        item.UpdateTime = DateTime.Now;
                        item.ProcessID = processId;
                        item.RunTime = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Copies only the config fields (name, version, account, URL name, server) onto the
        /// existing record, so runtime fields such as State and ProcessID survive a save. A cfg
        /// whose Index is not in the table throws and is logged. Saving a new config therefore does
        /// not add it; InserRunData does that.
        /// </summary>
        public void UpdateSaveConfig(IConfig cfg)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][cfg.Index];
                        item.Name = cfg.Name;
                        item.FunctionVer = cfg.FunctionVer;
                        item.Account = cfg.Account;
                       
                        item.UrlName = cfg.UrlName;
                        item.Server = cfg.Server;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Overwrites the process ID, role name, info text and main handle and refreshes
        /// UpdateTime. It forces the running labels even on a stopped record, and leaves StartTime
        /// and RunTime alone.
        /// </summary>
        public void UpdateTimeAndInfo(string configID, int ProcessID, string RoleName, string info, int mainHandle)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        AssistRunData item = Datas[this.GameAssistName][configID];
                        item.State = "运行中";
                        item.Operate = "停止";
                        item.UpdateTime = DateTime.Now;
                        item.ProcessID = ProcessID;
                        item.RoleName = RoleName;
                        item.AssistInfo = info;
                        item.MainHandle = mainHandle;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Sets only Tag. Unknown IDs throw inside the try and are logged.
        /// </summary>
        public void UpdateTag(string configID, string value)
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        Datas[this.GameAssistName][configID].Tag = value;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Drops this assist's whole table from the shared dictionary, which affects every instance
        /// with the same name. Afterwards the other calls find no table and act as no-ops or return
        /// defaults until InserRunData(list) rebuilds it.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    Dictionary<string, AssistRunData> removed;
                    // TryRemove returns false instead of throwing if another thread removed the
                    // entry after the ContainsKey check. The removed table is discarded.
                    Datas.TryRemove(this.GameAssistName, out removed);
                }
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Returns a new list, so callers can add or remove items freely. The items are the stored
        /// record objects themselves, though, so reading them later shows any updates made since.
        /// Order follows Dictionary enumeration, which is not a documented order. An empty list
        /// means either no table or no records.
        /// </summary>
        public List<IAssistRunData> SelectRunData()
        {
            List<IAssistRunData> list = new List<IAssistRunData>();
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        foreach (KeyValuePair<string, AssistRunData> item in Datas[this.GameAssistName])
                        {
                            list.Add(item.Value);
                        }
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return list;
            }
        }

        /// <summary>
        /// Never returns null. A missing table or ID yields a new default AssistRunData, which
        /// callers can tell from a real record only by its field values. A found record is returned
        /// as the live stored object.
        /// </summary>
        public IAssistRunData SelectRemoteSingleRunData(string configID)
        {
            IAssistRunData item = new AssistRunData();
            try
            {
                if(Datas.ContainsKey(this.GameAssistName) && Datas[this.GameAssistName].ContainsKey(configID))
                {
                    return Datas[this.GameAssistName][configID];
                }
                return item;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return item;
            }
        }

        /// <summary>
        /// 获取单个进程ID
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public int GetProcessID(string configID)
        {
            // 0 serves both as the not-found value and as the process ID of a stopped record, so
            // callers cannot tell the two apart.
            int ret = 0;
            try
            {
                if (Datas.ContainsKey(this.GameAssistName) && Datas[this.GameAssistName].ContainsKey(configID))
                {
                    return Datas[this.GameAssistName][configID].ProcessID;
                }
                return ret;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return ret;
            }
        }

        /// <summary>
        /// Searches linearly for the first record with a matching ProcessID and returns its
        /// MainHandle, or 0 when none matches. With ProcessID 0, the first record without a process
        /// matches, and after UpdateAbort that record may still carry its last MainHandle.
        /// </summary>
        public int GetMainHandle(int ProcessID)
        {
            int ret = 0;
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        foreach (KeyValuePair<string, AssistRunData> item in Datas[this.GameAssistName])
                        {
                            if (item.Value.ProcessID == ProcessID)
                            {
                                return item.Value.MainHandle;
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return ret;
            }
        }

        /// <summary>
        /// Collects process IDs greater than 0, skipping records without a process. The list is not
        /// deduplicated, so two records holding the same ID give two entries. Example: records with
        /// IDs 0, 1234 and 5678 yield 1234 and 5678 in dictionary order.
        /// </summary>
        public List<int> GetAllProcessID()
        {
            List<int> list = new List<int>();
            try
            {
                if (Datas.ContainsKey(this.GameAssistName))
                {
                    lock (Datas[this.GameAssistName])
                    {
                        foreach (KeyValuePair<string, AssistRunData> item in Datas[this.GameAssistName])
                        {
                            if (item.Value.ProcessID > 0)
                            {
                                list.Add(item.Value.ProcessID);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                LogUtil.WriteErrLog(exc.Message, exc.StackTrace);
                return list;
            }
        } 
        #endregion
    }

    /// <summary>
    /// 数据库帮助类
    /// </summary>
    [Serializable]
    public class DBHelp
    {
        public bool IsMemDB
        {
            get;
            set;
        }

        /// <summary>
        /// Chooses the store behind every call: when this is null the calls go to memDB, otherwise
        /// to the file-backed DBHelpFile.
        /// </summary>
        private DBHelpFile fileDB
        {
            get;
            set;
        }

        private DBHelpMem memDB
        {
            get;
            set;
        }

        public string GameAssistName
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the file-backed store from the given file path and assist name. The store set
        /// here decides where every later call goes.
        /// </summary>
        public DBHelp(string dbFile, string assistName)
        {
            this.GameAssistName = assistName;
            dbFile.Replace("GameFile\\PlugInterface", string.Empty);
            fileDB = new DBHelpFile(dbFile, assistName);
        }

        /// <summary>
        /// Handlers receive this DBHelp's assist name and the configuration ID whose state changed.
        /// </summary>
        public delegate void StateChangedEventHandle(string assistName, string configID);

        public event StateChangedEventHandle StateChanged;

        /// <summary>
        /// Runs synchronously on the caller's thread after the store update, so handlers already
        /// see the new state. It is called by the stop, starting, abort, process ID and start time
        /// updates. It is not called by InserRunData, UpdateSaveConfig, UpdateTimeAndInfo,
        /// UpdateTag or Delete.
        /// </summary>
        private void OnStateChanged(string configID)
        {
            if (this.StateChanged != null)
            {
                this.StateChanged(this.GameAssistName, configID);
            }
        }


        /// <summary>
        /// The forwarding methods below share one shape: choose memDB when fileDB is null,
        /// otherwise fileDB, and pass the arguments through unchanged.
        /// </summary>
        public void DeleteRunData(string configID)
        {
            if (fileDB == null)
            {
                memDB.DeleteRunData(configID);
            }
            else
            {
                fileDB.DeleteRunData(configID);
            }
        }

        public void InserRunData(List<IConfig> cfgs)
        {
            if (fileDB == null)
            {
                memDB.InserRunData(cfgs);
            }
            else
            {
                fileDB.InserRunData(cfgs);
            }
        }

        public void InserRunData(IConfig cfg)
        {
            if (fileDB == null)
            {
                memDB.InserRunData(cfg);
            }
            else
            {
                fileDB.InserRunData(cfg);
            }
        }

        public bool CheckRun(string configID)
        {
            if (fileDB == null)
            {
                return memDB.CheckRun(configID);
            }
            else
            {
                return fileDB.CheckRun(configID);
            }
        }

        /// <summary>
        /// Raises StateChanged with id once the store call returns. With the in-memory store this
        /// happens even when no record was found, because that store logs errors instead of
        /// throwing.
        /// </summary>
        public void UpdateStop(string id)
        {
            if (fileDB == null)
            {
                memDB.UpdateStop(id);
            }
            else
            {
                fileDB.UpdateStop(id);
            }
            OnStateChanged(id);
        }

        public void UpdateStarting(string id)
        {
            if (fileDB == null)
            {
                memDB.UpdateStarting(id);
            }
            else
            {
                fileDB.UpdateStarting(id);
            }
            OnStateChanged(id);
        }

        public void UpdateAbort(string id)
        {
            if (fileDB == null)
            {
                memDB.UpdateAbort(id);
            }
            else
            {
                fileDB.UpdateAbort(id);
            }
            OnStateChanged(id);
        }

        /// <summary>
        /// The event carries the ID the store returns. When no record held processid, the in-memory
        /// store returns an empty string and the event is still raised with it, so handlers must
        /// accept an empty ID.
        /// </summary>
        public void UpdateAbortByProcessID(int processid)
        {
            string id = string.Empty;
            if (fileDB == null)
            {
                id = memDB.UpdateAbortByProcessID(processid);
            }
            else
            {
                id = fileDB.UpdateAbortByProcessID(processid);
            }
            OnStateChanged(id);
        }

        public void UpdateProcessID(string id, int ProcessID, int MainHandle)
        {
            if (fileDB == null)
            {
                memDB.UpdateProcessID(id, ProcessID, MainHandle);
            }
            else
            {
                fileDB.UpdateProcessID(id, ProcessID, MainHandle);
            }

            OnStateChanged(id);
        }

        public void UpdateStartTime(string id,int processId)
        {
            if (fileDB == null)
            {
                memDB.UpdateStartTime(id, processId);
            }
            else
            {
                fileDB.UpdateStartTime(id, processId);
            }
            OnStateChanged(id);
        }

        public void UpdateSaveConfig(IConfig cfg)
        {
            if (fileDB == null)
            {
                memDB.UpdateSaveConfig(cfg);
            }
            else
            {
                fileDB.UpdateSaveConfig(cfg);
            }
        }

        /// <summary>
        /// Raises no StateChanged, even though the in-memory store sets the running labels here.
        /// Refreshing role, info and handle is silent to subscribers.
        /// </summary>
        public void UpdateTimeAndInfo(string id, int ProcessID, string RoleName, string info, int mainHandle)
        {
            if (fileDB == null)
            {
                memDB.UpdateTimeAndInfo(id, ProcessID, RoleName, info, mainHandle);
            }
            else
            {
                fileDB.UpdateTimeAndInfo(id, ProcessID, RoleName, info, mainHandle);
            }
        }

        public void UpdateTag(string id, string value)
        {
            if (fileDB == null)
            {
                memDB.UpdateTag(id, value);
            }
            else
            {
                fileDB.UpdateTag(id, value);
            }
        }

        /// <summary>
        /// Removes the whole table for this assist in whichever store is active, without raising
        /// the event.
        /// </summary>
        public void Delete()
        {
            if (fileDB == null)
            {
                memDB.Delete();
            }
            else
            {
                fileDB.Delete();
            }
        }

        public List<IAssistRunData> SelectRunData()
        {
            if (fileDB == null)
            {
                return memDB.SelectRunData();
            }
            else
            {
                return fileDB.SelectRunData();
            }
        }

        /// <summary>
        /// Goes straight to the file-backed store; unlike the other methods, it has no in-memory
        /// branch.
        /// </summary>
        public List<IAssistRunData> SelectOnlineRoes()
        {
            return fileDB.SelectOnlineRoles();
        }

        public IAssistRunData SelectRemoteSingleRunData(string configID)
        {
            if (fileDB == null)
            {
                return memDB.SelectRemoteSingleRunData(configID);
            }
            else
            {
                return fileDB.SelectRemoteSingleRunData(configID);
            }
        }

        /// <summary>
        /// 获取单个进程ID
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public int GetProcessID(string configID)
        {
            if (fileDB == null)
            {
                return memDB.GetProcessID(configID);
            }
            else
            {
                return fileDB.GetProcessID(configID);
            }
        }

        public int GetMainHandle(int ProcessID)
        {
            if (fileDB == null)
            {
                return memDB.GetMainHandle(ProcessID);
            }
            else
            {
                return fileDB.GetMainHandle(ProcessID);
            }
        }

        public List<int> GetAllProcessID()
        {
            if (fileDB == null)
            {
                return memDB.GetAllProcessID();
            }
            else
            {
                return fileDB.GetAllProcessID();
            }
        }
    }
}
