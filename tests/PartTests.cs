/*
 * Tests the module reached through the extern alias part. Pane callbacks of each picker generation
 * become messages with id 273 to the host window, some sent and some posted. Share providers are
 * split by kind and walked with per-provider reports, a language id sets the UI culture, list
 * slots refuse a handle of another generation, and cloud ids and item fields are filled. Exactly
 * one generation check must match the host. Native share providers are built by hand, each holding
 * a one-entry vtable whose function reads the provider's kind.
 */
extern alias part;

using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using HWND__ = part::HWND__;
using PartModule = part::Module1;

public unsafe class PartTests
{
    /// <summary>
    /// The function pointer made from this delegate type uses the cdecl convention.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate int ProviderKind(IntPtr provider);

    /// <summary>
    /// The delegate lives in a static field so that it stays reachable while native code calls
    /// through the pointer made from it.
    /// </summary>
    static readonly ProviderKind kind = provider => *(int*)((byte*)provider + 8);

    /// <summary>Native share providers as the host makes them: a vtable whose first entry answers the kind.</summary>
    static IntPtr Providers(params int[] kinds)
    {
        // All providers share one 8-byte vtable whose only entry is the kind function. Each
        // 16-byte provider holds the vtable pointer at byte 0 and its kind at byte 8.
        IntPtr vtable = Native.Alloc(8);
        *(IntPtr*)vtable = Marshal.GetFunctionPointerForDelegate(kind);
        var array = (long*)Native.Alloc(8 * kinds.Length);
        for (int i = 0; i < kinds.Length; i++)
        {
            IntPtr provider = Native.Alloc(16);
            *(IntPtr*)provider = vtable;
            *(int*)((byte*)provider + 8) = kinds[i];
            // The array holds each provider's address as a long.
            array[i] = (long)provider;
        }
        return (IntPtr)array;
    }

    [Fact]
    public void PaneEventsBecomeHostCommands()
    {
        using (var window = new Win32Window())
        {
            var hwnd = (HWND__*)window.Handle;
            // Button 5 with true is expected to give lParam 0x00050001 for every generation: 5 in
            // the high word and 1 in the low word, with wParam 9971.
            new part::WpfCallbackV205(hwnd).OnActionButtonStateChange((CloudStoragePicker.V205.WPFUI.ActionPaneButtonID)5, true);
            new part::WpfCallbackV215(hwnd).OnActionButtonStateChange((CloudStoragePicker.V215.WPFUI.ActionPaneButtonID)5, true);
            new part::WpfCallbackV220(hwnd).OnActionButtonStateChange((CloudStoragePicker.V220.WPFUI.ActionPaneButtonID)5, true);
            new part::WpfCallbackV225(hwnd).OnActionButtonStateChange((CloudStoragePicker.V225.WPFUI.ActionPaneButtonID)5, true);
            new part::WpfCallbackV230(hwnd).OnActionButtonStateChange((CloudStoragePicker.V230.WPFUI.ActionPaneButtonID)5, true);
            new part::WpfCallbackV240(hwnd).OnActionButtonStateChange((CloudStoragePicker.V240.WPFUI.ActionPaneButtonID)5, true);
            // Six messages means that each of the six generations reported exactly once.
            Assert.Equal(6, window.Messages.Count);
            Assert.All(window.Messages, m => Assert.Equal((273u, 9971ul, 0x00050001L), m));
            window.Messages.Clear();

            // wParam carries the transform value in its high word over 0x2F0A, so 42 gives
            // 0x002A2F0A and 3 gives 0x00032F0A. The V250 call with 7 is expected to send nothing.
            new part::WpfCallback(hwnd).OnFilePaneTransform(42);
            new part::WpfCallbackV250(hwnd).OnFilePaneTransform(7);
            new part::WpfCallbackV250(hwnd).OnFilePaneTransform(3);
            Assert.Equal(new[] { (273u, 0x002A2F0Aul, 0L), (273u, 0x00032F0Aul, 0L) }, window.Messages);

            var callback = new part::WpfCallbackV225(hwnd);
            // Reply sets the window's answer, so these callbacks return values taken from a sent
            // message. 1 makes OnCreateDownloadList true and the charms check false, 0 does the
            // reverse, and the encryption query passes 7 through.
            window.Reply = 1;
            Assert.True(callback.OnCreateDownloadList());
            Assert.False(callback.CheckShareWindowsCharmsSupport());
            window.Reply = 0;
            Assert.False(callback.OnCreateDownloadList());
            Assert.True(callback.CheckShareWindowsCharmsSupport());
            window.Reply = 7;
            Assert.Equal(7, callback.OnActionEncryptionMethodEnable());

            string seen = null;
            // The preview data is expected in lParam as a marshalled structure, which the handler
            // reads back while the message is being handled.
            window.OnMessage = (wParam, lParam) => seen = Marshal.PtrToStructure<CloudStoragePicker.V225.WPFUI.PreviewData>(lParam).FilePath;
            callback.PreviewHandlerPath(new CloudStoragePicker.V225.WPFUI.PreviewData { FilePath = "C:\\a.txt" });
            Assert.Equal("C:\\a.txt", seen);
            window.OnMessage = null;

            window.Messages.Clear();
            // These two are expected to be posted, not sent: nothing arrives until Pump runs the
            // message loop, and then they come in call order.
            new part::WpfCallbackV230(hwnd).FilePaneLoadComplete();
            callback.OnActionPanePreviewSelectChange(true);
            Assert.Empty(window.Messages);
            window.Pump();
            Assert.Equal(new[] { (273u, 12082ul, 0L), (273u, 12039ul, 1L) }, window.Messages);
        }
    }

    [Fact]
    public void ShareProvidersAreSplitEnumeratedAndReported()
    {
        using (var window = new Win32Window())
        {
            // Kinds 1, 2, 1. The messages below show that kind 1 is enumerated as social media
            // (two providers) and kind 2 as IM (one provider). im holds the second provider's
            // address.
            IntPtr providers = Providers(1, 2, 1);
            long first = *(long*)providers, im = ((long*)providers)[1];
            var manager = new part::WpfNotificationManager((HWND__*)window.Handle, (EldaRex.IWzNotificationSvcProvider**)providers, 3);
            Assert.True(manager.IsEnable());
            Assert.True(manager.CatchSocialMediaProviders());
            Assert.True(manager.EnumProvidersReset());
            Assert.True(manager.EnumProvider());
            // SetupShareErrorInfo reports the current provider's address in lParam. Once
            // enumeration has run out, as in the second call, it reports 0.
            manager.SetupShareErrorInfo();
            Assert.True(manager.EnumProvider());
            Assert.False(manager.EnumProvider());
            manager.SetupShareErrorInfo();
            // ShareSucess is expected to send 0x26EB with 1 in the high word here, while the V205
            // manager below sends 2.
            manager.ShareSucess();
            Assert.True(manager.CatchIMProviders());
            manager.EnumProvidersReset();
            Assert.True(manager.EnumProvider());
            manager.SetupShareErrorInfo();
            Assert.False(manager.EnumProvider());
            Assert.Equal(new[] { (273u, 9962ul, first), (273u, 9962ul, 0L), (273u, 0x000126EBul, 0L), (273u, 9962ul, im) }, window.Messages);
            // After Dispose the manager reports itself disabled.
            manager.Dispose();
            Assert.False(manager.IsEnable());

            // The manager of a later generation files them the same way; no array gives none.
            Assert.True(new part::WpfNotificationManagerV240((HWND__*)window.Handle, (EldaRex.IWzNotificationSvcProvider**)providers, 3).CatchIMProviders());
            // A null array with a count of 0 leaves the V250 manager disabled.
            Assert.False(new part::WpfNotificationManagerV250((HWND__*)window.Handle, null, 0).IsEnable());

            window.Messages.Clear();
            // The V205 manager is built over the same array. Messages was cleared, so only its two
            // messages are checked.
            var legacy = new part::WpfNotificationManagerV205((HWND__*)window.Handle, (EldaRex.IWzNotificationSvcProvider**)providers, 3);
            Assert.True(legacy.CatchIMProviders());
            legacy.EnumProvidersReset();
            Assert.True(legacy.EnumProvider());
            legacy.SetupShareErrorInfo();
            legacy.ShareSucess();
            Assert.Equal(new[] { (273u, 9962ul, im), (273u, 0x000226EBul, 0L) }, window.Messages);
        }
    }

    [Fact]
    public void LanguageIdSetsTheUICulture()
    {
        CultureInfo before = Thread.CurrentThread.CurrentUICulture;
        // The id is read as a Windows LCID: 0x0407 is expected to give de-DE, and 0xFFFF to throw
        // an ArgumentException or a subtype.
        PartModule.SetWPFUILanguage(0x0407);
        Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
        Assert.ThrowsAny<ArgumentException>(() => PartModule.SetWPFUILanguage(0xFFFF));
        // The thread's UI culture is put back so that later tests on this thread are not affected.
        Thread.CurrentThread.CurrentUICulture = before;
    }

    [Fact]
    public void ListSlotsKeepTheirGeneration()
    {
        long slot = 0, legacy = 0;
        var list = new CloudStoragePicker.DownloadList();
        // The slot functions round-trip the list: Get returns the stored object, Set replaces it,
        // To reads it back, and Free zeroes the slot.
        PartModule.AllocDownloadListHandle((part::kq*)&slot, list);
        Assert.Same(list, PartModule.GetDownloadList((part::kq*)&slot));
        var other = new CloudStoragePicker.DownloadList();
        PartModule.SetDownloadList((part::kq*)&slot, other);
        Assert.Same(other, PartModule.ToDownloadList((part::kq*)&slot));
        PartModule.FreeDownloadListHandle((part::kq*)&slot);
        Assert.Equal(0, slot);

        PartModule.AllocDownloadListHandleV205((part::lq*)&legacy, new CloudStoragePicker.V205.DownloadList());
        Assert.NotNull(PartModule.GetDownloadListV205((part::lq*)&legacy));
        // The V205 slot value is copied into a slot of the current generation. GetDownloadList is
        // expected to throw InvalidCastException rather than return the older list.
        var p = (part::kq*)Native.Alloc(8);
        *(long*)p = legacy;
        Assert.Throws<InvalidCastException>(() => PartModule.GetDownloadList(p));
        PartModule.FreeDownloadListHandleV205((part::lq*)&legacy);
        Assert.Equal(0, legacy);

        long message = 0;
        // The constructed language-support slot is then used as a message slot, and destructing it
        // zeroes it.
        PartModule.ConstructLanguageSupport((part::b.LanguageSupport*)&message);
        PartModule.SetMessage((part::e*)&message, "stage");
        Assert.Equal("stage", PartModule.GetMessage((part::e*)&message));
        PartModule.DestructLanguageSupport((part::b.LanguageSupport*)&message);
        Assert.Equal(0, message);
    }

    [Fact]
    public void CloudIdsAndItemsAreFilled()
    {
        bool content = false;
        fixed (char* id = "Docs\\Work\\*.*", middle = "Docs\\*.*\\x")
        {
            Assert.Equal("Docs\\Work", PartModule.ParseCloudPath(id, &content));
            Assert.True(content);
            // "Docs\*.*\x" has \*.* only in the middle, so the legacy parser returns it whole and
            // clears the flag.
            Assert.Equal("Docs\\*.*\\x", PartModule.ParseCloudPathLegacy(middle, &content));
            Assert.False(content);
        }
        content = true;
        Assert.Null(PartModule.ParseCloudPathLegacy(null, &content));
        Assert.False(content);

        var picker = new CloudStoragePicker.Picker("creator-1", "auth-1", "Ann");
        var item = (DrateNex.WzCloudItem4*)Native.Alloc(sizeof(DrateNex.WzCloudItem4));
        // Same byte offsets as the DrateNex item; 6164 follows the third argument.
        PartModule.FillCloudItem(picker, new Native.Entry { Id = "Docs/a.txt", Name = "a.txt", Size = 9 }, true, item);
        Assert.Equal("Docs/a.txt", Native.Text(item, 0));
        Assert.Equal("a.txt", Native.Text(item, 4000));
        Assert.Equal("auth-1", Native.Text(item, 5028));
        Assert.Equal("Ann", Native.Text(item, 5542));
        Assert.Equal("creator-1", Native.Text(item, 6056));
        Assert.Equal(1, Native.Int(item, 6164));
        // A name too long for its 514 characters is refused and leaves the field empty.
        PartModule.FillCloudItem(picker, new Native.Entry { Id = "F", Name = new string('n', 600), IsFolder = true }, false, (EldaRex.WzCloudItem4*)item);
        Assert.Equal("F", Native.Text(item, 0));
        // The name field held "a.txt" from the first fill, so the empty result shows that the
        // field is cleared and not just left as it was.
        Assert.Equal("", Native.Text(item, 4000));
        Assert.Equal(1, Native.Int(item, 6160));

        // CopyString is expected to return 0 when "fits" fits and 34 when the 51-character text
        // does not, leaving the buffer empty in that case.
        var buffer = (part::a.cm*)Native.Alloc(sizeof(part::a.cm));
        fixed (char* fits = "fits", tooLong = new string('x', 51))
        {
            Assert.Equal(0, PartModule.CopyString(buffer, fits, 4));
            Assert.Equal("fits", new string((char*)buffer));
            Assert.Equal(34, PartModule.CopyString(buffer, tooLong, 51));
            Assert.Equal("", new string((char*)buffer));
        }

        // The range list is released through the module's list release.
        var list = Native.List("a.txt", "b.txt");
        // As in the DrateNex test, release is expected to zero the list's pointer and its count.
        PartModule.ReleaseRangeDownloadList((EldaRex.WXFRangeDownloadList3*)list);
        Assert.Equal(0L, *(long*)list);
        Assert.Equal(0U, *(uint*)((byte*)list + 8));
    }

    [Fact]
    public void HostGenerationPicksOneViewGeneration()
    {
        int generation = PartModule.HostGeneration();
        // Each check returns an int that is nonzero when the host is that generation.
        int[] checks = { PartModule.Is205OrBefore(), PartModule.IsQuavoTor215(), PartModule.IsQuavoTor220(), PartModule.IsQuavoTor225(),
            PartModule.IsQuavoTor230(), PartModule.IsQuavoTor240(), PartModule.IsQuavoTor250() };
        // For a generation from 1 to 250 exactly one check must be nonzero. For 0 or less, or
        // above 250, none may be.
        Assert.True(Array.FindAll(checks, c => c != 0).Length == (generation > 0 && generation <= 250 ? 1 : 0));
    }
}
