/*
 * Sends keyboard and mouse input to the game. With the IE browser it sends Win32 messages to
 * assistCenter.FlashHwnd; otherwise it calls the CEF helpers on the assist form. FlashHwnd is read
 * on each call, so the AssistCenter must have it set first.
 */
using System;
using AppMain.UI;
using SelveRel.Utils;

namespace AppMain.Assist
{
    public class FlashCommands
    {
        public AssistCenter assistCenter { get; set; }

        System.Drawing.Point pHide = new System.Drawing.Point(1201, 183);

        System.Drawing.Point pHideAll = new System.Drawing.Point(1201, 208);

        public FlashCommands(AssistCenter assistCenter)
        {
            this.assistCenter = assistCenter;
        }

        public void KeyDown(int KeyValue)
        {
            if (GlobalData.OpenInfo.UseIE)
            {
                // 256 and 257 are the Win32 key-down and key-up messages, sent back to back as one
                // key press.
                Win32API.SendMessage(assistCenter.FlashHwnd, 256, (IntPtr)KeyValue, IntPtr.Zero);
                Win32API.SendMessage(assistCenter.FlashHwnd, 257, (IntPtr)KeyValue, IntPtr.Zero);
            }
            else
            {
                MainForm.mAssistForm.cefKeyDown(KeyValue);
            }
        }

        public void MouseClick()
        {
            if (GlobalData.OpenInfo.UseIE)
            {
                IntPtr W = IntPtr.Zero; //消息附加信息
                // Packed like L in MouseClick(Point): high word 0x14 is y = 20 and low word 0x38
                // is x = 56, the same point the CEF branch clicks.
                IntPtr L = (IntPtr)0x00140038;
                Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_LBUTTONDOWN, W, L);
                Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_LBUTTONUP, W, L);
            }
            else
            {
                MainForm.mAssistForm.cefMouseClick(56, 20);
            }
        }

        public void MouseClickHideAll()
        {
            var pos = TruePoint(this.pHide);
            IntPtr W = IntPtr.Zero; 
            // Hovers over the shifted pHide point (0x02A1 is the Win32 mouse-hover message), then
            // clicks the shifted pHideAll point.
            IntPtr L = (IntPtr)( pos.Y << 16 | pos.X);
            Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_MOUSEMOVE, W, L);
            Win32API.SendMessage(assistCenter.FlashHwnd, 0x02A1, W, L);

             pos = TruePoint(this.pHideAll);
            MouseClick(pos);
        }

        public void MouseClick(System.Drawing.Point p)
        {
            IntPtr W = IntPtr.Zero; //消息附加信息
            IntPtr L = (IntPtr)(p.Y << 16 | p.X);
            Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_LBUTTONDOWN, W, L);
            Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_LBUTTONUP, W, L);
        }


        public void MouseMove()
        {
            var x = MainForm.Instance.Width / 2;
            var y = MainForm.Instance.Height / 2;

            IntPtr W = IntPtr.Zero; //消息附加信息
            // The middle of the form: a 1000x600 form gives (500, 300).
            IntPtr L = (IntPtr)(y << 16 | x);
            Win32API.SendMessage(assistCenter.FlashHwnd, Win32API.WM_MOUSEMOVE, W, L);
        }

        System.Drawing.Point TruePoint(System.Drawing.Point org)
        {
            var rect = new RECT();
            Win32API.GetWindowRect(assistCenter.FlashHwnd, ref rect);
            var fWidth = rect.right - rect.left;
            // Points are laid out for a window 1325 wide. A 1300-wide window gives a margin of 25,
            // which moves (1201, 183) to (1176, 183); Y is never changed.
            var fMargin = 1325 - fWidth;
            return new System.Drawing.Point(org.X - fMargin, org.Y);
        }
    }
}
