/*
 * Holds one game session's state: its config, account use, price entry, record and game window
 * handles. Init creates the RecordInfo and the FlashCommands and AssistUtils helpers. Each helper
 * is given this instance, so it reads MyConfig and FlashHwnd live. Calling Init again replaces all
 * three.
 */
using System;
using System.Windows.Forms;
using AppMain.Configure;
using AppMain.UI;
using SelveRel.BoxClient;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.UI;
using SelveRel.Utils;

namespace AppMain.Assist
{
    public class AssistCenter : IDisposable
    {

        public AssistCenter()
        {
            Init();
        }

        public void Init()
        { 
            Record = new RecordInfo();
            flashCommands = new FlashCommands(this);
            utils = new AssistUtils(this);
        }

        public bool IsRunning { get; set; }

        public Config MyConfig { get; set; }
        
        public AssistUse assistUse { get; set; }

        public IAssistPrice CurrentPrices { get; set; }

        public GameUrl UrlInfo { get; set; }
        
        public RecordInfo Record { get; set; }

        public FlashCommands flashCommands { get; set; }

        public AssistUtils utils { get; set; }

        public string LogInfo
        {
            get
            {
                return MainForm.mAssistForm.labelInfo.Text;
            }
        }

        public IntPtr WebBrowerHandle { get; internal set; }

        public IntPtr FlashHwnd { get; set; }

        public void Dispose()
        {
            try
            {
                // Errors from clearing or from disconnecting the box client are swallowed, so
                // Dispose never throws.
                Clear();
                if (MainForm.Instance.BoxClient != null)
                {
                    MainForm.Instance.BoxClient.Disconnect();
                }
            }
            catch { }
        }

        public void Clear()
        {
            this.Record.Clear();
            // After this, FlashCommands sends to IntPtr.Zero until FlashHwnd is set again.
            FlashHwnd = IntPtr.Zero;
            WebBrowerHandle = IntPtr.Zero;
        }
    }
}
