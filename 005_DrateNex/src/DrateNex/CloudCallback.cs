/*
 * Keeps the picker's native callback pointer, which can be suspended and restored. Register stores
 * the pointer and passes it to Module1.SetWxfApiVersion. ClearCallback moves the pointer into
 * lastCallback_ and RestoreCallback puts it back. OnPickerRecentFilesAction returns false for
 * every operation and name.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DrateNex
{
    internal class CloudCallback : CloudStoragePicker.IPickerCallback
    {

        public unsafe CloudCallback()
        {
            callback_ = null;
            lastCallback_ = null;
            v4_ = false;
            v5_ = false;
        }

        public unsafe void Register(EldaRexCloudCallback* callback)
        {
            callback_ = callback;
            Module1.SetWxfApiVersion(callback);
        }

        public unsafe void Unregister()
        {
            callback_ = null;
        }

        public virtual unsafe void ClearCallback()
        {
            // The save must come before the null assignment. A second ClearCallback without a
            // restore in between saves null over the earlier pointer.
            lastCallback_ = callback_;
            callback_ = null;
        }

        public virtual unsafe void RestoreCallback()
        {
            callback_ = lastCallback_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool OnPickerRecentFilesAction(CloudStoragePicker.WPFUI.MenuItemOperation operation, string name)
        {   
            return false;
        }

        private unsafe EldaRexCloudCallback* callback_;
        private unsafe EldaRexCloudCallback* lastCallback_;
        private bool v4_;
        private bool v5_;
    }
}
