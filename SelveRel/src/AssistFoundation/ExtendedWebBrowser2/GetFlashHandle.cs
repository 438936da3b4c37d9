/*
 * Searches the window tree under a browser window for a Flash player window and stores the first
 * match in a static property shared by all instances.
 */
using System;
using SelveRel.Utils;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    /// <summary>
    /// 在浏览器窗口下查找 Flash 播放器窗口
    /// </summary>
    public class GetFlashHandle
    {
        public static IntPtr FlashHwnd { get; private set; }

        public void Get(IntPtr browserHandle)
        {
            FlashHwnd = (IntPtr)Find(browserHandle.ToInt32());
        }

        /// <summary>
        /// Depth-first: checks the direct children for the Flash window class, then recurses into
        /// each child in turn. Returns 0 when nothing is found, which leaves FlashHwnd at
        /// IntPtr.Zero.
        /// </summary>
        private static int Find(int parent)
        {
            int flash = Win32API.FindWindowEx(parent, 0, "MacromediaFlashPlayerActiveX", null);
            if (flash != 0)
            {
                return flash;
            }
            int child = 0;
            while ((child = Win32API.FindWindowEx(parent, child, null, null)) != 0)
            {
                int found = Find(child);
                if (found != 0)
                {
                    return found;
                }
            }
            return 0;
        }
    }
}
