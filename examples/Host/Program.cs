/*
 * Drives the module from a console as a native host would. It installs a window procedure on the
 * fixed window value 0x1234, builds two native share providers by hand, and passes them to the
 * part assembly's pane callback and notification manager. It then checks two links against the
 * picker manager's allowed prefixes through Module1.TryIsSharedLinkAllowed on a zeroed provider.
 * Finally it has the background tool download two files from a temporary cloud folder named by an
 * environment variable. The exit code is 0 only when that download reports success.
 */
extern alias part;

using System;
using System.IO;
using System.Runtime.InteropServices;
using HWND__ = part::HWND__;

/// <summary>
/// Does the native host program's part: owns a window, hands the 003 part that window and two share
/// providers, raises pane events, asks the DrateNex provider about a link and has the background
/// tool download two items.
/// </summary>
internal static unsafe class Program
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate IntPtr WindowProc(IntPtr hwnd, uint msg, UIntPtr wParam, IntPtr lParam);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate int ProviderKind(IntPtr provider);

    [StructLayout(LayoutKind.Sequential)]
    struct MSG
    {
        public IntPtr hwnd;
        public uint message;
        public UIntPtr wParam;
        public IntPtr lParam;
        public uint time;
        public int x, y;
        public uint lPrivate;
    }

    [DllImport("user32.dll")]
    static extern IntPtr SetWindowLongPtrW(IntPtr hwnd, int index, IntPtr value);

    [DllImport("user32.dll")]
    static extern int PeekMessageW(out MSG msg, IntPtr hwnd, uint filterMin, uint filterMax, uint remove);

    [DllImport("user32.dll")]
    static extern IntPtr DispatchMessageW(ref MSG msg);

    /// <summary>
    /// The delegate is kept in a static field so it stays reachable while native code holds the
    /// function pointer made from it. It prints the command id from the low 16 bits of wParam and
    /// the rest shifted down: wParam 0x20005 prints id 5, high word 2. It answers 1 for every
    /// message.
    /// </summary>
    static readonly WindowProc windowProc = (hwnd, msg, wParam, lParam) =>
    {
        ulong command = (ulong)wParam;
        Console.WriteLine($"  WM_COMMAND id {command & 0xFFFF} (high word {command >> 16}), lParam 0x{(long)lParam:X}");
        return new IntPtr(1);
    };

    /// <summary>
    /// Reads the int at offset 8 of a provider, where NativeProvider writes the kind; the vtable's
    /// single slot points at this delegate.
    /// </summary>
    static readonly ProviderKind providerKind = provider => *(int*)((byte*)provider + 8);

    /// <summary>
    /// Builds a 16-byte provider: the vtable pointer at offset 0 and the kind at offset 8, the
    /// layout that providerKind reads back.
    /// </summary>
    static IntPtr NativeProvider(IntPtr vtable, int kind)
    {
        IntPtr provider = Marshal.AllocHGlobal(16);
        *(IntPtr*)provider = vtable;
        *(int*)((byte*)provider + 8) = kind;
        return provider;
    }

    static int Main()
    {
        IntPtr window = new IntPtr(0x1234);
        // Index -4 (GWLP_WNDPROC) replaces the window procedure, so messages dispatched for this
        // window reach windowProc.
        SetWindowLongPtrW(window, -4, Marshal.GetFunctionPointerForDelegate(windowProc));
        var hwnd = (HWND__*)window;

        IntPtr vtable = Marshal.AllocHGlobal(8);
        *(IntPtr*)vtable = Marshal.GetFunctionPointerForDelegate(providerKind);
        // Two 8-byte entries, each the address of one provider, to go with the count 2 passed
        // below. Kinds 1 and 2 are the values the pane library's NotificationProviderType gives to
        // social media and IM.
        var providers = (long*)Marshal.AllocHGlobal(16);
        providers[0] = (long)NativeProvider(vtable, 1);
        providers[1] = (long)NativeProvider(vtable, 2);

        Console.WriteLine("Pane events:");
        var callback = new part::WpfCallback(hwnd);
        callback.OnActionButtonClick((CloudStoragePickerPaneUI.WPFUI.ActionPaneButtonID)5);
        callback.OnFilePaneTransform(42);
        Console.WriteLine($"  OnCreateDownloadList answered {callback.OnCreateDownloadList()}");
        callback.FilePaneLoadComplete();
        Console.WriteLine("  (load complete posted; pumping the queue)");
        // The last argument 1 (PM_REMOVE) takes each message off the queue, so the loop ends once
        // everything posted for the window, including the load-complete message, has been
        // dispatched.
        while (PeekMessageW(out MSG msg, window, 0, 0, 1) != 0)
        {
            DispatchMessageW(ref msg);
        }

        Console.WriteLine("Share providers:");
        var notification = new part::WpfNotificationManager(hwnd, (EldaRex.IWzNotificationSvcProvider**)providers, 2);
        Console.WriteLine($"  enabled {notification.IsEnable()}, social media {notification.CatchSocialMediaProviders()}");
        notification.EnumProvidersReset();
        int count = 0;
        // Counts the calls that answer true after the reset; that count is printed as the number
        // of social-media providers.
        while (notification.EnumProvider())
        {
            count++;
        }
        Console.WriteLine($"  {count} social-media provider(s); IM {notification.CatchIMProviders()}");
        notification.ShareSucess();
        notification.Dispose();

        Console.WriteLine("Shared-link policy:");
        CloudStoragePicker.PickerManager.Instance.AllowedLinkPrefixes.Add("https://share.example/");
        // Zeroing the whole struct leaves every handle slot at 0, the empty value, before
        // TryIsSharedLinkAllowed reads it.
        var provider = (DrateNex.CloudProviderV215*)Marshal.AllocHGlobal(sizeof(DrateNex.CloudProviderV215));
        *(DrateNex.CloudProviderV215*)provider = default;
        foreach (string link in new[] { "https://share.example/f/1", "https://elsewhere/f/2" })
        {
            // fixed pins the string, so its char* stays valid for the duration of the call.
            fixed (char* text = link)
            {
                Console.WriteLine($"  {link} allowed: {Module1.TryIsSharedLinkAllowed(provider, text)}");
            }
        }

        Console.WriteLine("Background download:");
        // A fresh GUID name keeps each run's folder separate, and the whole tree is deleted at the
        // end.
        string cloud = Path.Combine(Path.GetTempPath(), "host-cloud-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("CLOUDSTORAGEPICKER_FOLDER", cloud);
        Directory.CreateDirectory(Path.Combine(cloud, "account", "Docs"));
        File.WriteAllText(Path.Combine(cloud, "account", "Docs", "plan.txt"), "the plan");
        File.WriteAllText(Path.Combine(cloud, "account", "notes.txt"), "some notes");
        string downloads = Path.Combine(cloud, "downloads");
        WzBGTool.ICustomCloud customCloud = new WXFManager.WzBGTcustomcloud();
        customCloud.SetAuthId("account");
        // The files written above match these items under the auth id's folder: with auth id
        // account, Docs/plan.txt is cloud/account/Docs/plan.txt.
        bool downloaded = customCloud.DownloadCloudItemSilent(new WzBGTool.CloudItemList { "Docs/plan.txt", "notes.txt" }, downloads);
        Console.WriteLine($"  downloaded {downloaded}, provider 0x{(long)customCloud.GetCloudProvider():X}");
        foreach (string file in Directory.GetFiles(downloads, "*", SearchOption.AllDirectories))
        {
            // Substring drops the downloads folder and its separator, so each file prints by its
            // path relative to downloads.
            Console.WriteLine($"  {file.Substring(downloads.Length + 1)}: {File.ReadAllText(file)}");
        }
        customCloud.ReleaseProviders();
        Directory.Delete(cloud, true);
        return downloaded ? 0 : 1;
    }
}
