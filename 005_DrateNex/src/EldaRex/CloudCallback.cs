/*
 * Keeps the native callback pointer behind the picker, range-download and second picker callback
 * interfaces. Register stores the pointer and hands it to Module1.SetWxfApiVersion. ClearCallback
 * and RestoreCallback let the pointer be withdrawn for a time and then put back through
 * lastCallback_. Module1 stores instances of this class in GCHandle slots through the
 * CallbackTarget helpers.
 */
using System.Windows.Forms;
using System.Timers;

using DrateNex;

namespace EldaRex
{
    /// <summary>
    /// This variant also implements the range-download and second picker callback interfaces. Its
    /// pointer handling matches the DrateNex class.
    /// </summary>
    internal class CloudCallback : CloudStoragePicker.IPickerCallback, 
        CloudStoragePicker.IPickerRangeDownloadCallback, CloudStoragePicker.IPickerCallback2
    {
        public unsafe CloudCallback()
        {
            this.callback_ = null;
            this.lastCallback_ = null;
            this.v4_ = false;
            this.v5_ = false;
        }

        public unsafe void Register(EldaRexCloudCallback* callback)
        {
            this.callback_ = callback;
            Module1.SetWxfApiVersion(callback);
        }

        public unsafe void Unregister()
        {
            // Only the live pointer is cleared. lastCallback_ keeps whatever ClearCallback last
            // saved, so a later RestoreCallback brings that pointer back.
            this.callback_ = null;
        }

        public virtual unsafe void ClearCallback()
        {
            this.lastCallback_ = this.callback_;
            this.callback_ = null;
        }

        public virtual unsafe void RestoreCallback()
        {
            this.callback_ = this.lastCallback_;
        }

        private unsafe EldaRexCloudCallback* callback_;
        private unsafe EldaRexCloudCallback* lastCallback_;
        private bool v4_;
        private bool v5_;
        private bool v11_;
    }
}
