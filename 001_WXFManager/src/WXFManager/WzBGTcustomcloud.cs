using System;
using System.Runtime.InteropServices;
using WzBGTool;

namespace WXFManager
{
    public partial class WzBGTcustomcloud
    {
        /// <summary>
        /// Loads the provider for the set auth id when none is loaded for it yet, and has it download the
        /// list's items to downloadPath: silently, or through its dialog on the owner window. The
        /// answer is the provider's. state is 1 while a download runs.
        /// </summary>
        private unsafe bool DownloadItem(CloudItemList list, string downloadPath, IntPtr owner, string title, string buttonText, bool silent)
        {
            if (this.provider == null)
            {
                this.provider = NativeModule.LoadCloudProvider(this.authId);
            }
            int itemSize = sizeof(DrateNex.WzCloudItem4);
            var items = (DrateNex.WXFDownloadList4*)Marshal.AllocHGlobal(16);
            byte* entries = (byte*)Marshal.AllocHGlobal(Math.Max(1, list.Count) * itemSize);
            for (int i = 0; i < list.Count; i++)
            {
                Module1.CopyItemText((char*)(entries + i * itemSize), 2000, list[i]);
            }
            *(long*)items = (long)entries;
            *(uint*)((byte*)items + 8) = (uint)list.Count;
            this.state = 1;
            try
            {
                fixed (char* destination = downloadPath, caption = title, button = buttonText)
                {
                    return Module1.ShowDownloadDialog((DrateNex.CloudProviderV215*)this.provider, items, null, destination, (WindowHandle*)owner, caption, button,
                        true, false, true, false, true, silent, !silent, 0, null, null);
                }
            }
            finally
            {
                this.state = 0;
                Module1.ProcessDownloadList((EldaRex.WXFDownloadList4*)items);
                Marshal.FreeHGlobal((IntPtr)items);
            }
        }
    }
}
