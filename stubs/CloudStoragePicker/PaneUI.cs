// Stand-in for the vendor's WPF cloud-picker library: the pane types of each interface generation.
// Only what the parts name: the interfaces they implement (kept empty, the parts never call them), the
// marshalable data classes they hand to the host, the enums, and the views the host window shows. The
// views are WPF elements; they compile here and are not run (WPF does not run under Mono).
using System.Runtime.InteropServices;

namespace CloudStoragePicker.V205.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NPT_SOCIALMEDIA = 1, NPT_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePicker.V205.WPFUI.View
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V205.WPFUI.IWpfCallback callback, CloudStoragePicker.V205.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V205.WPFUI.View
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V205.WPFUI.IWpfCallback callback, CloudStoragePicker.V205.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePicker.V215.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePicker.V215.WPFUI.View
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V215.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V215.WPFUI.View
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V215.WPFUI.IWpfCallback callback, CloudStoragePicker.V215.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePicker.V220.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePicker.V220.WPFUI.View
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V220.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V220.WPFUI.View
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V220.WPFUI.IWpfCallback callback, CloudStoragePicker.V220.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePicker.V225.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePicker.V225.WPFUI.View
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V225.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V225.WPFUI.View
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V225.WPFUI.IWpfCallback callback, CloudStoragePicker.V225.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePicker.V230.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePicker.V230.WPFUI.View
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V230.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V230.WPFUI.View
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V230.WPFUI.IWpfCallback callback, CloudStoragePicker.V230.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePicker.V240.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SearchMsgData { public string SearchText; public int Options; }
}

namespace CloudStoragePicker.V240.WPFUI.View.FilePane
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePicker.V240.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePicker.V240.WPFUI.View.ActionPane
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePicker.V240.WPFUI.IWpfCallback callback, CloudStoragePicker.V240.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePickerPaneUI.V250.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }
}

namespace CloudStoragePickerPaneUI.V250.WPFUI.View.FilePane
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePickerPaneUI.V250.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePickerPaneUI.V250.WPFUI.View.ActionPane
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePickerPaneUI.V250.WPFUI.IWpfCallback callback, CloudStoragePickerPaneUI.V250.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}

namespace CloudStoragePickerPaneUI.WPFUI
{
    public interface IWpfCallback { }

    public interface IWpfNotificationManager { }

    public enum ActionPaneButtonID { None = 0 }

    /// <summary>0 is no kind, so a manager that caught nothing takes its default branch.</summary>
    public enum NotificationProviderType { None = 0, NotificationProviderType_SocialMedia = 1, NotificationProviderType_IM = 2 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewData { public string FilePath; public int PreviewType; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PreviewSaveData { public string FilePath; public int Changes; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SearchMsgData { public string SearchText; public int Options; }

    public enum ManageFilePanelStatus { None = 0, Enabled = 1, Disabled = 2 }
}

namespace CloudStoragePickerPaneUI.WPFUI.View.FilePane
{
    public class FilePaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public FilePaneView(CloudStoragePickerPaneUI.WPFUI.IWpfCallback callback, CloudStoragePicker.PickerDisplayLocations locations, ulong capabilities) : base(callback) { }
    }
}

namespace CloudStoragePickerPaneUI.WPFUI.View.ActionPane
{
    public class ActionPaneView : CloudStoragePicker.WPFUI.PaneView
    {
        public ActionPaneView(CloudStoragePickerPaneUI.WPFUI.IWpfCallback callback, CloudStoragePickerPaneUI.WPFUI.IWpfNotificationManager notification) : base(callback) { }
    }
}
