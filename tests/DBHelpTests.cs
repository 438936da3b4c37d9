/*
 * Tests two run-state stores that take the same calls: DBHelp, which keeps rows in a SQLite file
 * copied from the shipped PlugInterface template, and DBHelpMem, which keeps them in memory. Each
 * file test works on its own fresh copy in a new temp folder, so no test sees another's rows. A
 * row is walked through insert, starting, running with a process ID and abort, checking the State
 * and Operate text reported at each step, the run time derived from StartTime, and that inserts
 * and deletes stay within one assist name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using SelveRel.DBHelper;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using Xunit;

namespace Tests
{
    public class DBHelpTests
    {
        /// <summary>A fresh copy of the shipped template under a new folder, as the box's CreateTab makes it.</summary>
        internal static string CopyTemplate()
        {
            // The N-format Guid gives each call its own folder; the GameFile subfolder matches
            // where the box keeps the store.
            string dir = Path.Combine(Path.GetTempPath(), "dbhelp_" + Guid.NewGuid().ToString("N"), "GameFile");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "PlugInterface");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BoxFile", "PlugInterface"), file);
            return file;
        }

        internal static List<IConfig> Configs(params string[] ids)
        {
            // Each id yields a row whose name and account carry it, so "1" gives cfg1 and acc1,
            // and rows can be matched back to their input.
            return ids.Select(id => (IConfig)new AssistRunData { Index = id, Name = "cfg" + id, Account = "acc" + id, Server = "1", UrlName = "M玩", FunctionVer = "V1" }).ToList();
        }

        [Fact]
        public void RunLifecycleThroughTheFileStore()
        {
            var db = new DBHelp(CopyTemplate(), "MGame");
            db.InserRunData(Configs("1", "2"));
            var changed = new List<string>();
            // Subscribed after the insert, so only the three later changes are recorded: starting,
            // process ID and abort, each as assist name and id.
            db.StateChanged += (name, id) => changed.Add(name + ":" + id);

            db.UpdateStarting("1");
            // A row that is still starting does not count as running.
            Assert.False(db.CheckRun("1"));
            Assert.Equal("打开中", db.SelectRemoteSingleRunData("1").State);

            db.UpdateProcessID("1", 4321, 99);
            Assert.True(db.CheckRun("1"));
            Assert.Equal(4321, db.GetProcessID("1"));
            // The main window handle is looked up by process ID, not by row index.
            Assert.Equal(99, db.GetMainHandle(4321));

            var rows = db.SelectRunData();
            Assert.Equal(2, rows.Count);
            var running = rows.Single(r => r.Index == "1");
            Assert.Equal("运行中", running.State);
            Assert.Equal("停止", running.Operate);
            Assert.Equal("acc1", running.Account);
            var stopped = rows.Single(r => r.Index == "2");
            Assert.Equal("停止中", stopped.State);
            Assert.Equal("打开", stopped.Operate);

            // Aborting by process ID returns the row to stopped and clears its process ID, so no
            // process IDs remain.
            db.UpdateAbortByProcessID(4321);
            var aborted = db.SelectRemoteSingleRunData("1");
            Assert.Equal("停止中", aborted.State);
            Assert.Equal(0, aborted.ProcessID);
            Assert.Equal(new[] { "MGame:1", "MGame:1", "MGame:1" }, changed);
            Assert.Empty(db.GetAllProcessID());
        }

        [Fact]
        public void RunTimeCountsFromStartTime()
        {
            string file = CopyTemplate();
            var db = new DBHelp(file, "MGame");
            db.InserRunData(Configs("1"));
            // StartTime is then overwritten straight through SQL with a time two minutes back, in
            // the text format the store reads.
            db.UpdateStartTime("1", 555);
            using (var conn = new SqliteConnection("Data Source=" + file))
            using (var cmd = new SqliteCommand("UPDATE AssistRun SET StartTime=@t", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@t", DateTime.Now.AddMinutes(-2).ToString("yyyy/MM/dd HH:mm:ss"));
                cmd.ExecuteNonQuery();
            }
            var row = db.SelectRunData().Single();
            // Two minutes is 120 seconds; the range allows for the whole-second format and for
            // time passing during the test.
            Assert.InRange(row.RunTime, 119, 130);
            Assert.Equal("停止", row.Operate);
        }

        [Fact]
        public void DeleteClearsOnlyItsOwnAssist()
        {
            string file = CopyTemplate();
            var a = new DBHelp(file, "MA");
            var b = new DBHelp(file, "MB");
            a.InserRunData(Configs("1", "2"));
            b.InserRunData(Configs("3"));
            // Both stores share one file, so deleting MA's rows must leave MB's row in place.
            a.Delete();
            Assert.Empty(a.SelectRunData());
            Assert.Equal("3", b.SelectRunData().Single().Index);
        }

        [Fact]
        public void BackslashedPathOpensTheSameStore()
        {
            string file = CopyTemplate();
            string backslashed = file.Replace('/', '\\');
            // Ensures the two spellings really differ, so the test opens the store both ways.
            Assert.NotEqual(file, backslashed);
            new DBHelp(backslashed, "MGame").InserRunData(Configs("7"));
            new DBHelp(file, "MGame").UpdateProcessID("7", 12, 0);
            Assert.Equal("运行中", new DBHelp(backslashed, "MGame").SelectRunData().Single().State);
            // The backslashed path must not have been taken as a file name in the current
            // directory.
            Assert.DoesNotContain(Directory.GetFiles(Environment.CurrentDirectory), f => Path.GetFileName(f).Contains("PlugInterface"));
        }

        [Fact]
        public void MemStoreSharesOneTablePerAssistName()
        {
            var first = new DBHelpMem("MemShared");
            // The first argument does not select the store; rows are shared by the assist name
            // alone.
            var second = new DBHelpMem("ignored.db", "MemShared");
            var other = new DBHelpMem("MemOther");
            first.InserRunData(Configs("1"));
            second.UpdateProcessID("1", 10, 0);
            Assert.True(first.CheckRun("1"));
            Assert.Empty(other.SelectRunData());
        }

        [Fact]
        public void MemSingleInsertNeedsAnExistingTable()
        {
            var mem = new DBHelpMem("MemSingle");
            // A single-row insert before any list insert adds nothing; after Delete the same
            // happens again.
            mem.InserRunData(Configs("1")[0]);
            Assert.Empty(mem.SelectRunData());
            mem.InserRunData(Configs("1"));
            mem.InserRunData(Configs("2")[0]);
            Assert.Equal(new[] { "1", "2" }, mem.SelectRunData().Select(r => r.Index).OrderBy(i => i));
            mem.Delete();
            mem.InserRunData(Configs("3")[0]);
            Assert.Empty(mem.SelectRunData());
        }

        [Fact]
        public void MemCheckRunIsFalseWhileStartingAndUnknownIdsChangeNothing()
        {
            var mem = new DBHelpMem("MemStates");
            mem.InserRunData(Configs("1"));
            mem.UpdateStarting("1");
            Assert.False(mem.CheckRun("1"));
            Assert.False(mem.CheckRun("nope"));

            // Operations on an unknown id change nothing: the abort finds no row with process ID
            // 77 and returns an empty string, and GetProcessID returns 0.
            mem.UpdateProcessID("nope", 77, 0);
            mem.DeleteRunData("nope");
            Assert.Equal(string.Empty, mem.UpdateAbortByProcessID(77));
            var row = mem.SelectRunData().Single();
            Assert.Equal("打开中", row.State);
            Assert.Equal(0, row.ProcessID);
            Assert.Equal(0, mem.GetProcessID("nope"));
        }
    }
}
