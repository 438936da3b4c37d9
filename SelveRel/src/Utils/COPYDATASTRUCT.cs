using System;
using System.Runtime.InteropServices;

namespace SelveRel.Utils
{
    /// <summary>
    /// WM_COPYDATA 的数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public const int WM_COPYDATA = 0x004A;

        public IntPtr dwData;

        public int cbData;

        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
