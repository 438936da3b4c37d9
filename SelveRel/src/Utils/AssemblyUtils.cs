using System;
using System.IO;
using System.Reflection;

namespace SelveRel.Utils
{
    /// <summary>
    /// 加载程序集
    /// </summary>
    public static class AssemblyUtils
    {
        /// <summary>
        /// M 浏览器的工厂程序集：程序目录下 Browser\CefFactory.dll，没有时为 null
        /// </summary>
        public static Assembly GetCefFactory()
        {
            string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Browser"), "CefFactory.dll");
            if (!File.Exists(file))
            {
                return null;
            }
            return Assembly.LoadFrom(file);
        }
    }
}
