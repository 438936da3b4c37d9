/*
 * Decides whether the local machine, the updater and the bundled M browser need work, by reading
 * the registry, the local UpdateList.xml and the same list fetched from UpdaterUrl. CheckForUpdate
 * and CheckBrowserUpdate both set UpdaterUrl from the local list's Url node before calling
 * DownAutoUpdateFile, which reads that static property rather than taking a URL. When a browser
 * install or upgrade is due, CheckBrowserUpdate builds a BVerInfo through getInfo and queues
 * DownBrowser on the thread pool. DownBrowser downloads, extracts and copies the browser, then
 * overwrites the local list with the server text, with IsDownload raised for the duration.
 */
using AppMain.Assist;
using PriraRo.Web.UI;
using PriraRo.Web.Vo;
using SelveRel.Utils;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// Static helpers only; UpdaterUrl and IsDownload are shared state across callers and the
    /// thread pool worker.
    /// </summary>
    public class VerTools
    {
        /// <summary>
        /// 是否安装了Net Framework 4.5
        /// </summary>
        /// <returns></returns>
        public static bool IsNF45()
        {
            // A missing key leaves reg null and the method returns false; the Release value must
            // reach the threshold below to count.
            using (var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                if (reg != null)
                {
                    var releaseKey = reg.GetValue("Release").ToInt();
                    if (releaseKey >= 379893)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        ///  判断是否为Xp系统
        /// </summary>
        /// <returns></returns>
        public static bool IsXP()
        {
            using (RegistryKey RK = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                if (RK != null)
                {
                    // The CurrentVersion string is parsed as a number, so any value up to 5.1
                    // counts as XP or older.
                    if (RK.GetValue("CurrentVersion").ToString().ToDouble() <= 5.1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region 版本更新
        /// <summary>
        /// Set by CheckForUpdate and CheckBrowserUpdate to the list's Url plus "/UpdateList.xml";
        /// DownAutoUpdateFile fetches whatever it holds at call time.
        /// </summary>
        public static string UpdaterUrl { get; private set; }

        /// <summary>
        /// Returns the base Url node from the local list, unlike UpdaterUrl, which has the list
        /// file name appended.
        /// </summary>
        public static string GetUpdaterUrl()
        {
            string xmlPath = Application.StartupPath + "\\UpdateList.xml";

            if (!File.Exists(xmlPath))
            {
                // Without a local list the built-in server address is used.
                return "http://update.priraro.example/Update/PriraRo/";
            }

            XmlFiles xml = new XmlFiles(xmlPath, true);
            return xml.GetNodeValue("//Url");
        }

        /// <summary>
        /// 检查是否有新版本文件
        /// </summary>
        /// <returns></returns>
        public static int CheckForUpdate()
        {
            string xmlPath = Application.StartupPath + "\\UpdateList.xml";
            if (!File.Exists(xmlPath))
            {
                // -1 separates "no local list" from 0, which means the list exists and nothing is
                // newer.
                return -1;
            }
            XmlFiles xml = new XmlFiles(xmlPath, true);
            // The temp folder name embeds the applicationId attribute; it is only created, the
            // download itself is read into memory.
            var fileTemp = Environment.GetEnvironmentVariable("Temp") + "\\_" + xml.FindNode("//Application").Attributes["applicationId"].Value + "_y_x_m\\";
            UpdaterUrl = xml.GetNodeValue("//Url") + "/UpdateList.xml";
            // The server list is passed as text returned by DownAutoUpdateFile, with false, while
            // the local one is passed as a path with true.
            XmlFiles server = new XmlFiles(DownAutoUpdateFile(fileTemp), false);
            XmlFiles local = new XmlFiles(xmlPath, true);

            XmlNodeList serverList = server.GetNodeList("AutoUpdater/Files");
            XmlNodeList localList = local.GetNodeList("AutoUpdater/Files");
            int upgFile = 0;
            for (int i = 0; i < serverList.Count; i++)
            {
                string sname = serverList.Item(i).Attributes["Name"].Value.Trim();
                string sVer = serverList.Item(i).Attributes["Ver"].Value.Trim();

                // Built as alternating name, version pairs so that IndexOf on a name gives the
                // position of its version at index + 1.
                var temp = new System.Collections.ArrayList();
                for (int j = 0; j < localList.Count; j++)
                {
                    string name = localList.Item(j).Attributes["Name"].Value.Trim();
                    string ver = localList.Item(j).Attributes["Ver"].Value.Trim();
                    temp.Add(name);
                    temp.Add(ver);
                }
                var index = temp.IndexOf(sname);
                if (index == -1)
                {
                    upgFile++;
                }
                else if (index > -1 && new Version(sVer).CompareTo(new Version(temp[index + 1].ToString())) > 0)
                {
                    upgFile++;
                }
            }

            // The result is the number of server entries needing an update, not a list of them.
            return upgFile;
        }


        /// <summary>
        /// Requires UpdaterUrl to be set first; returns the response body decoded as gb2312, not a
        /// file path.
        /// </summary>
        public static string DownAutoUpdateFile(string downpath)
        {
            if (!Directory.Exists(downpath))
            {
                Directory.CreateDirectory(downpath);
            }

            try
            {
                using (StreamReader sreader = new StreamReader(WebRequest.Create(UpdaterUrl).GetResponse().GetResponseStream(), Encoding.GetEncoding("gb2312")))
                {
                    return sreader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Any network or decoding failure is logged and turned into an empty string for
                // the caller to parse.
                LogUtil.WriteErrLog(ex.Message, ex.ToString());
                return string.Empty;
            }
        }


        /// <summary>
        /// 检查M浏览器，升级
        /// </summary>
        public static void CheckBrowserUpdate()
        {
            // The browser update is skipped entirely unless the machine passed the framework
            // check.
            if (!GlobalData.IsNF45)
            {
                return;
            }
            string zipName = string.Empty;

            // Pointer size picks the build: 8 bytes selects the 64-bit folder, 4 the 32-bit one,
            // matching the key getInfo selects.
            if (IntPtr.Size != 4)//64
            {
                zipName = "MBrowser64";
            }
            else
            {
                zipName = "MBrowser32";
            }
            string browserBin = System.IO.Path.Combine(Application.StartupPath, zipName);
            var mbrowserFile = System.IO.Path.Combine(browserBin, "MBrowser.exe");

            string xmlPath = Application.StartupPath + "\\UpdateList.xml";

            XmlFiles local = new XmlFiles(xmlPath, true);
            UpdaterUrl = local.GetNodeValue("//Url") + "/UpdateList.xml";

            var fileTemp = CombGuid.ShortGuid();
            var tempPath = Environment.GetEnvironmentVariable("Temp");

            // The server list text is kept in serverPath and later written over the local list by
            // DownBrowser once installation succeeds.
            var serverPath = DownAutoUpdateFile(System.IO.Path.Combine(tempPath, fileTemp));
            XmlFiles server = new XmlFiles(serverPath, false);

            BVerInfo browserInfo;
            // With no browser folder, the version info comes from the local list and a download is
            // always queued.
            if (!Directory.Exists(browserBin))
            {
                browserInfo = getInfo(local);
                if (browserInfo == null)
                {
                    FormMain.Instance.ShowInfo("未找到M浏览器的版本信息，请重试或与管理员联系！");
                    return;
                }
                browserInfo.localxmlPath = xmlPath;
                browserInfo.serverxmlPath = serverPath;
                ThreadPool.QueueUserWorkItem(new WaitCallback(DownBrowser), browserInfo);
            }
            else
            {
                var realNodes = server.GetNodeList("AutoUpdater/MBrowser");
                // If the server lists no browser entries and the executable is present, nothing is
                // done.
                if (realNodes == null && File.Exists(mbrowserFile))
                {
                    return;
                }
                browserInfo = getInfo(server);
                if (browserInfo == null)
                {
                    FormMain.Instance.ShowInfo("未找到M浏览器的版本信息(Server)，请重试或与管理员联系！");
                    return;
                }
                if (File.Exists(mbrowserFile))
                {
                    var appVer = FileVersionInfo.GetVersionInfo(mbrowserFile).ProductVersion;
                    // This is a string comparison against the exe's ProductVersion, e.g.
                    // "1.0.0.0506".CompareTo("1.0.0.0505") > 0 queues a download.
                    if (browserInfo.Ver.CompareTo(appVer) > 0)
                    {
                        browserInfo.localxmlPath = xmlPath;
                        browserInfo.serverxmlPath = serverPath;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DownBrowser), browserInfo);
                    }
                    else
                    {
                        FormMain.Instance.ShowInfo(string.Format("您当前的M浏览器【V{0}】已经是最新版本！", browserInfo.Ver));
                    }
                    return;
                }


                // The folder exists but the executable does not, so the browser is reinstalled.
                browserInfo.localxmlPath = xmlPath;
                browserInfo.serverxmlPath = serverPath;
                ThreadPool.QueueUserWorkItem(new WaitCallback(DownBrowser), browserInfo);
            }
        }

        /// <summary>
        /// True while DownBrowser runs on the worker thread; cleared in its finally block even on
        /// failure.
        /// </summary>
        public static bool IsDownload { get; set; }

        /// <summary>
        /// Runs on a thread pool thread; state must be the BVerInfo queued by CheckBrowserUpdate.
        /// </summary>
        private static void DownBrowser(object state)
        {
            IsDownload = true;
            try
            {
                var info = state as BVerInfo;
                var fileUrl = string.Format("http://www.priraro.example:8066/Download/Tools/{0}", info.Name);
                FormMain.Instance.ShowInfo("准备开始下载M浏览器...");

                string zipName = string.Empty;

                if (IntPtr.Size != 4)//64
                {
                    zipName = "MBrowser64";
                }
                else
                {
                    zipName = "MBrowser32";
                }
                string browserBin = System.IO.Path.Combine(Application.StartupPath, zipName);

                try
                {
                    // The existing browser folder is removed first; if files are locked the user
                    // is warned and nothing further happens.
                    if (Directory.Exists(browserBin))
                    {
                        Directory.Delete(browserBin, true);
                    }
                }
                catch (Exception)
                {
                    UserTools.MsgBoxWarn("下载M极速浏览器出错，请关闭游戏后再重试！");
                    return;
                }

                if (!Directory.Exists(browserBin))
                {
                    Directory.CreateDirectory(browserBin);
                }

                var fileTemp = CombGuid.ShortGuid();
                var tempPath = Environment.GetEnvironmentVariable("Temp");
                var tempFolder = System.IO.Path.Combine(tempPath, fileTemp);
                var zipresultDir = System.IO.Path.Combine(tempFolder, "zipresult");

                if (!Directory.Exists(tempFolder))
                    UserTools.CreateDirtory(tempFolder);
                var tempArchivePath = System.IO.Path.Combine(tempFolder, info.Name);

                var progress = 0f;
                using (WebResponse myrp = WebRequest.Create(fileUrl).GetResponse())
                {
                    // ContentLength may be -1 when the server does not send it, in which case
                    // progress stays at 0.
                    long totalBytes = myrp.ContentLength;
                    Stream st = myrp.GetResponseStream();
                    using (Stream so = new FileStream(tempArchivePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                    {
                        long totalDownloadedByte = 0;
                        byte[] by = new byte[1024];
                        int osize = st.Read(by, 0, by.Length);
                        // Copies in 1 KB chunks and stops early if the main form instance becomes
                        // null.
                        while (osize > 0 && FormMain.Instance != null)
                        {
                            totalDownloadedByte = osize + totalDownloadedByte;
                            so.Write(by, 0, osize);
                            osize = st.Read(by, 0, by.Length);
                            // For example 512000 of 1024000 bytes gives 50.00%.
                            progress = totalBytes > 0 ? (float)totalDownloadedByte / totalBytes * 100 : 0;

                            FormMain.Instance.ShowInfo("正在下载M浏览器文件..." + progress.ToString("#0.00") + "%");

                        }
                        so.Close();
                        st.Close();
                    }
                }
                FormMain.Instance.ShowInfo("M浏览器文件下载完成，准备安装...");

                // The archive is extracted into a zipresult folder inside the temp folder and then
                // copied into the browser folder.
                using (SevenZip.SevenZipExtractor Extractor = new SevenZip.SevenZipExtractor(tempArchivePath))
                {
                    Extractor.FileExtractionStarted += (s, e) =>
                    {
                        FormMain.Instance.ShowInfo(string.Format("正在安装M浏览器...{0}%  {1}", e.PercentDone, e.FileInfo.FileName));
                    };
                    Extractor.ExtractArchive(zipresultDir);
                }
                // The DLL is copied under a different extension and renamed back afterwards; if
                // the archive lacks it, File.Move throws and the catch reports an install failure.
                File.Move(System.IO.Path.Combine(zipresultDir, "d3dcompiler_47.dll"), System.IO.Path.Combine(zipresultDir, "d3dcompiler_47.xxx"));
                UserTools.CopyFile(zipresultDir, browserBin);
                File.Move(System.IO.Path.Combine(browserBin, "d3dcompiler_47.xxx"), System.IO.Path.Combine(browserBin, "d3dcompiler_47.dll"));

                // serverxmlPath holds the downloaded list text, so this replaces the local
                // UpdateList.xml contents with the server's list.
                File.WriteAllText(info.localxmlPath, info.serverxmlPath);

                Directory.Delete(tempFolder, true);
                FormMain.Instance.ShowInfo("M浏览器已下载安装完成，请重新打开游戏！");
            }
            catch (Exception ex)
            {
                // Errors are shown on the main form and logged; the temp folder is left in place
                // on this path.
                FormMain.Instance.ShowInfo("M浏览器安装失败..." + ex.Message);
                LogUtil.WriteErrLog(ex.Message, ex.ToString());
            }
            finally
            {
                IsDownload = false;
            }
        }

        /// <summary>
        /// Returns the entry for the current process bitness, or null if no entry has the matching
        /// Key.
        /// </summary>
        private static BVerInfo getInfo(XmlFiles content)
        {
            BVerInfo browserInfo;
            var browserList = content.GetNodeList("AutoUpdater/MBrowser");
            var infoList = new System.Collections.Generic.List<BVerInfo>();
            // Without MBrowser nodes, built-in defaults for both bitnesses are used, so null is
            // returned only when listed nodes lack the needed Key.
            if (browserList == null)
            {
                var item32 = new BVerInfo() { Key = "32位", Name = "MBrowser32.zip", Ver = "1.0.0.0505" };
                infoList.Add(item32);
                var item64 = new BVerInfo() { Key = "64位", Name = "MBrowser64.zip", Ver = "1.0.0.0505" };
                infoList.Add(item64);
            }
            else
            {
                for (int i = 0; i < browserList.Count; i++)
                {
                    string key = browserList.Item(i).Attributes["Key"].Value.Trim();
                    string name = browserList.Item(i).Attributes["Name"].Value.Trim();
                    string Ver = browserList.Item(i).Attributes["Ver"].Value.Trim();
                    var item = new BVerInfo() { Key = key, Name = name, Ver = Ver };
                    infoList.Add(item);
                }
            }
            if (IntPtr.Size != 4)//64
            {
                browserInfo = infoList.Find(n => n.Key == "64位");
            }
            else
            {
                browserInfo = infoList.Find(n => n.Key == "32位");
            }
            return browserInfo;
        }
        #endregion
    }

    /// <summary>
    /// Carries one browser entry plus the local list path and server list text from
    /// CheckBrowserUpdate to the worker.
    /// </summary>
    class BVerInfo
    {
        public string Key { get; set; }
        public string Ver { get; set; }
        public string Name { get; set; }
        public string localxmlPath { get; set; }
        public string serverxmlPath { get; set; }
    }
}
