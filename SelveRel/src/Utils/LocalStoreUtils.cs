/*
 * Saves text files into a LocalStore folder beside the program, creating the folder on every write
 * so that the first save works; File.WriteAllText replaces any earlier file of the same name.
 */
using System;
using System.IO;

namespace SelveRel.Utils
{
    /// <summary>
    /// 本地存储：程序目录下 LocalStore 文件夹中的文本文件
    /// </summary>
    public static class LocalStoreUtils
    {
        private static string StorePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalStore"); }
        }

        /// <summary>
        /// 以 name 为文件名保存文本，覆盖原有内容
        /// </summary>
        public static void WriteFile(string name, string content)
        {
            Directory.CreateDirectory(StorePath);
            File.WriteAllText(Path.Combine(StorePath, name), content);
        }
    }
}
