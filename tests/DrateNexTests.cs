/*
 * Tests Module1's managed interop helpers and the DrateNex and EldaRex types. Slots backed by
 * GCHandles are expected to hold, replace and free lists and messages, and copied GC handles must
 * stay valid on their own. Folder ids and filter strings are parsed, and picker entries are
 * written into fixed byte offsets of a native cloud item. Policy checks store picker exceptions on
 * the provider record, window handles are checked for a live window, silent downloads apply ids,
 * exclusions and name filters to a temporary folder account, and callbacks record the host API
 * version. The native records come from the Native helper, which zero-fills unmanaged memory.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class DrateNexTests
{
    [Fact]
    public void HandleSlotsFollowAllocSetReadFree()
    {
        // The 8-byte local stands in for a native handle field; a local does not move, so its
        // address can be taken with & without fixed.
        long slot = 0;
        var list = new CloudStoragePicker.V205.RenameList();
        // After Alloc the slot holds a handle to the list, and Read returns that same object,
        // which is why the check is Assert.Same and not Equal.
        Module1.AllocRenameListHandle((ItemHandle*)&slot, list);
        Assert.Same(list, Module1.ReadRenameListTarget((ItemHandle*)&slot));
        var other = new CloudStoragePicker.V205.RenameList();
        // Write swaps the slot's target, and Peek is expected to see the new list.
        Module1.WriteRenameListTarget((ItemHandle*)&slot, other);
        Assert.Same(other, Module1.PeekRenameListTarget((ItemHandle*)&slot));
        // Freeing releases the handle and zeroes the slot, so a zero slot is how a freed slot
        // reads.
        Module1.FreeItemHandle((ItemHandle*)&slot);
        Assert.Equal(0, slot);

        // A slot of one list type read as another fails rather than handing out the wrong list.
        var moveCopy = (MoveCopyListSlot*)Native.Alloc(8);
        // The slot is a zeroed 8-byte block from Native.Alloc, the same size as the long slots on
        // the stack.
        Module1.AllocMoveCopyListHandle(moveCopy, new CloudStoragePicker.V205.MoveCopyList());
        // Reading a MoveCopyList slot as a rename list is expected to throw InvalidCastException
        // rather than return an object of the wrong type.
        Assert.Throws<InvalidCastException>(() => Module1.ReadRenameListTarget((ItemHandle*)moveCopy));
        Module1.FreeTokenHandle(moveCopy);

        // The message slot of the start-up record.
        long message = 0;
        // An empty handle is expected to give a null message until a message is set.
        Module1.AllocEmptyHandle((NativeHandle*)&message);
        Assert.Null(Module1.GetHandleMessage((NativeHandle*)&message));
        Module1.SetHandleMessage((NativeHandle*)&message, "stage");
        Assert.Equal("stage", Module1.GetHandleMessage((NativeHandle*)&message));
        // FreeHandle is expected to zero the slot, just as FreeItemHandle does.
        Module1.FreeHandle((NativeHandle*)&message);
        Assert.Equal(0, message);
    }

    [Fact]
    public void GcHandleCopiesOwnTheirHandle()
    {
        var target = new object();
        // source holds a normal GCHandle to target as a 64-bit integer, the form the native
        // records store it in. copy and copyRef start at zero.
        long source = (long)(IntPtr)GCHandle.Alloc(target), copy = 0, copyRef = 0;
        // CopyGcHandle is expected to allocate a handle of its own, so copy must differ from
        // source. The result of CopyGcHandleRef is not compared here.
        NativeGcHandle.CopyGcHandle((NativeGcHandle*)&copy, (NativeGcHandle*)&source);
        NativeGcHandleRef.CopyGcHandleRef((NativeGcHandleRef*)&copyRef, (NativeGcHandleRef*)&source);
        Assert.NotEqual(source, copy);
        // Once source is freed and zeroed, copy must still resolve to target, which shows it does
        // not share source's handle.
        NativeGcHandle.FreeGcHandle((NativeGcHandle*)&source);
        Assert.Equal(0, source);
        Assert.Same(target, ((GCHandle)new IntPtr(copy)).Target);
        NativeGcHandle.FreeGcHandle((NativeGcHandle*)&copy);
        // copyRef is checked only after both other handles are freed, so it too must hold its own
        // handle.
        Assert.Same(target, ((GCHandle)new IntPtr(copyRef)).Target);
        NativeGcHandleRef.FreeGcHandleRef((NativeGcHandleRef*)&copyRef);
        Assert.Equal(0, copyRef);
    }

    [Fact]
    public void FolderIdsAndFiltersAreParsed()
    {
        bool content = false;
        // fixed pins the string so its characters can be passed as a char*, the form the native
        // ids take.
        fixed (char* id = "Docs\\Work\\*.*")
        {
            // A trailing \*.* means the folder's content. "Docs\Work\*.*" gives "Docs\Work", and
            // the flag is set.
            Assert.Equal("Docs\\Work", Module1.ParseFolderPath(id, &content));
            Assert.True(content);
            // ExtractFolderPath accepts a null flag pointer and still strips the suffix.
            Assert.Equal("Docs\\Work", Module1.ExtractFolderPath(id, null));
        }
        fixed (char* id = "Docs\\*.*\\a.txt")
        {
            // Here \*.* sits in the middle and is not a suffix. The id comes back whole, and the
            // flag, true since the first block, is cleared.
            Assert.Equal("Docs\\*.*\\a.txt", Module1.ExtractFolderPath(id, &content));
            Assert.False(content);
        }
        // The flag is set to true first, so the check below shows that a null id clears it as well
        // as giving null.
        content = true;
        Assert.Null(Module1.ParseFolderPath(null, &content));
        Assert.False(content);

        // The empty entry between ;; and the one after the final ; are dropped, so "*.zip;;*.7z;"
        // gives two filters. Both split functions are held to the same result.
        fixed (char* filter = "*.zip;;*.7z;")
        {
            Assert.Equal(new[] { "*.zip", "*.7z" }, Module1.SplitFilterList(filter));
            Assert.Equal(new[] { "*.zip", "*.7z" }, Module1.SplitFilterList2(filter));
        }
        // A null filter string gives null, not an empty array.
        Assert.Null(Module1.SplitFilterList(null));
        Assert.Null(Module1.SplitFilterList2(null));
    }

    [Fact]
    public void PickerEntriesFillTheNativeItem()
    {
        var picker = new CloudStoragePicker.Picker("creator-1", "auth-1", "Ann");
        var entry = new Native.Entry { Id = "Docs/report.txt", Name = "report.txt", Size = 42 };
        // The item is zeroed at the full DrateNex.WzCloudItem4 size, and its fields are read back
        // by byte offset as null-terminated UTF-16.
        var item = (DrateNex.WzCloudItem4*)Native.Alloc(sizeof(DrateNex.WzCloudItem4));
        Module1.ForwardPickerEntryV215(picker, entry, true, item);
        // Layout expected here: id at byte 0, name at 4000, auth id at 5028, nickname at 5542 and
        // creator id at 6056, then ints at 6160 and 6164 and a 64-bit size at 6168.
        Assert.Equal("Docs/report.txt", Native.Text(item, 0));
        Assert.Equal("report.txt", Native.Text(item, 4000));
        Assert.Equal("auth-1", Native.Text(item, 5028));
        Assert.Equal("Ann", Native.Text(item, 5542));
        Assert.Equal("creator-1", Native.Text(item, 6056));
        // 6160 follows the entry's IsFolder (false gives 0) and 6164 follows the third argument
        // (true gives 1). The second fill below swaps both.
        Assert.Equal(0, Native.Int(item, 6160));
        Assert.Equal(1, Native.Int(item, 6164));
        // The entry's Size of 42 is stored as a long at byte 6168.
        Assert.Equal(42L, *(long*)((byte*)item + 6168));

        // The EldaRex item gets the same fields; a text longer than its field is cut to fit.
        entry = new Native.Entry { Id = "Folder", Name = new string('n', 600), IsFolder = true };
        // The same memory is passed as the EldaRex item type, so the test treats both item types
        // as having this layout.
        Module1.ForwardPickerEntry(picker, entry, false, (EldaRex.WzCloudItem4*)item);
        Assert.Equal("Folder", Native.Text(item, 0));
        // The name field runs from byte 4000 to 5028, that is (5028 - 4000) / 2 = 514 characters.
        // The 600-character name is cut to 513 so that the terminator fits.
        Assert.Equal(513, Native.Text(item, 4000).Length);
        Assert.Equal(1, Native.Int(item, 6160));
        Assert.Equal(0, Native.Int(item, 6164));
        // The item came from AllocHGlobal, so FreeHGlobal releases it.
        Marshal.FreeHGlobal((IntPtr)item);
    }

    [Fact]
    public void PolicyChecksAnswerFromThePickerAndReportErrors()
    {
        // PickerManager.Instance is shared by the whole process, so the rules added here are
        // cleared at the end of the test.
        var policy = CloudStoragePicker.PickerManager.Instance;
        policy.AllowedLinkPrefixes.Add("https://share.example/");
        policy.ManagedAuthIds.Add("work");
        // Native.Provider puts a GCHandle to a Picker for account "work" at byte 8 of the record.
        // The error slot at byte 16 starts at zero.
        var r = Native.Provider("work");
        fixed (char* allowed = "https://share.example/f/1", other = "https://elsewhere/f/1", work = "work", home = "home")
        {
            // allowed begins with the added prefix and other does not. Likewise "work" is a
            // managed account id and "home" is not.
            Assert.True(Module1.TryIsSharedLinkAllowed(r, allowed));
            Assert.False(Module1.TryIsSharedLinkAllowed(r, other));
            Assert.True(Module1.IsSharedLinkAllowed((EldaRex.CloudProvider*)r, allowed));
            Assert.True(Module1.IsCloudFolderManaged((EldaRex.CloudProvider*)r, work));
            Assert.False(Module1.IsCloudFolderManaged((EldaRex.CloudProvider*)r, home));
        }
        // The successful calls leave the error slot empty.
        Assert.Null(Native.ProviderError(r));

        // The picker throws on a null link or account: the error is kept on the provider and the answer is false.
        Assert.False(Module1.TryIsSharedLinkAllowed(r, null));
        // Each failing call replaces the provider's error text with the exception message, which
        // names the null parameter: link or authId.
        Assert.Contains("link", Native.ProviderError(r));
        Assert.False(Module1.IsCloudFolderManaged((EldaRex.CloudProvider*)r, null));
        Assert.Contains("authId", Native.ProviderError(r));
        Assert.False(Module1.IsSharedLinkAllowed((EldaRex.CloudProvider*)r, null));
        Assert.Contains("link", Native.ProviderError(r));
        policy.AllowedLinkPrefixes.Clear();
        policy.ManagedAuthIds.Clear();
    }

    [Fact]
    public void WindowHandlesAreLiveWindowsOrZero()
    {
        // While the window exists, both conversions are expected to return its handle unchanged.
        using (var window = new Win32Window())
        {
            var hwnd = (WindowHandle*)window.Handle;
            Assert.Equal(window.Handle, Module1.ToWindowHandle(null, hwnd));
            Assert.Equal(window.Handle, Module1.GetWindowHandleOrZero(null, hwnd));
        }
        // closed is used as a handle with no live window behind it. Both functions are expected to
        // map it to IntPtr.Zero, and null as well.
        var closed = (WindowHandle*)0x4FFF;
        Assert.Equal(IntPtr.Zero, Module1.ToWindowHandle(null, closed));
        Assert.Equal(IntPtr.Zero, Module1.GetWindowHandleOrZero(null, closed));
        Assert.Equal(IntPtr.Zero, Module1.ToWindowHandle(null, null));
        Assert.Equal(IntPtr.Zero, Module1.GetWindowHandleOrZero(null, null));
    }

    [Fact]
    public void SilentDownloadCopiesTheIncludedItems()
    {
        // The five files each hold "content of " followed by their path, and the outputs are also
        // written under root.
        string root = Native.CloudAccount("acct", "Docs/a.txt", "Docs/b.zip", "Docs/Sub/c.txt", "Docs/skip.txt", "top.txt");
        string dest = Path.Combine(root, "out");
        var r = Native.Provider("acct");
        // "Docs\*.*" asks for the content of Docs and top.txt is a single file. skip.txt is
        // excluded by its id and b.zip by the *.zip name filter.
        var include = Native.List("Docs\\*.*", "top.txt");
        var exclude = Native.List("Docs\\skip.txt");
        fixed (char* destPath = dest, excludeFilter = "*.zip")
        {
            // The flags and the number are passed by position. The two calls in the next block
            // differ only in that number (0 or 1), the action taken on a missing item.
            Assert.True(Module1.ShowDownloadDialog(r, include, exclude, destPath, null, null, null,
                true, false, true, false, false, true, false, 0, null, excludeFilter));
        }
        // Copied files keep their path below the account, so Docs/a.txt lands at out/Docs/a.txt.
        // The presence of Docs/Sub/c.txt shows that the subfolder was walked.
        Assert.Equal("content of Docs/a.txt", File.ReadAllText(Path.Combine(dest, "Docs", "a.txt")));
        Assert.True(File.Exists(Path.Combine(dest, "Docs", "Sub", "c.txt")));
        Assert.True(File.Exists(Path.Combine(dest, "top.txt")));
        // b.zip is dropped by the exclude filter, and skip.txt by the excluded id.
        Assert.False(File.Exists(Path.Combine(dest, "Docs", "b.zip")));
        Assert.False(File.Exists(Path.Combine(dest, "Docs", "skip.txt")));

        // An item the account lacks fails the download when the action says so, and is skipped otherwise.
        var missing = Native.List("nothing.txt", "top.txt");
        // nothing.txt is not in the account. With action 0 the download stops there and returns
        // false. With action 1 the item is skipped, and top.txt, which passes the *.txt include
        // filter, is copied.
        fixed (char* destPath = Path.Combine(root, "out2"), includeFilter = "*.txt")
        {
            Assert.False(Module1.ShowDownloadDialog(r, missing, null, destPath, null, null, null,
                false, false, false, false, false, true, false, 0, includeFilter, null));
            Assert.True(Module1.ShowDownloadDialog(r, missing, null, destPath, null, null, null,
                false, false, false, false, false, true, false, 1, includeFilter, null));
        }
        Assert.True(File.Exists(Path.Combine(root, "out2", "top.txt")));

        // The range list is released through the module's list release.
        Module1.ForwardRangeDownloadList((EldaRex.WXFRangeDownloadList3*)missing);
        // The download list's memory is passed as a range list. After release, its item pointer
        // (bytes 0 to 7) and its count (bytes 8 to 11) are expected to be zero.
        Assert.Equal(0L, *(long*)missing);
        Assert.Equal(0U, *(uint*)((byte*)missing + 8));
    }

    [Fact]
    public void CloudCallbacksRegisterTheirApiVersion()
    {
        // The zeroed 16-byte callback record gets the API version as an int at byte 8 before
        // Register reads it.
        var native = (DrateNex.EldaRexCloudCallback*)Native.Alloc(16);
        *(int*)((byte*)native + 8) = 4;
        var callback = new DrateNex.CloudCallback();
        // Register is expected to copy that value into the module-wide Module1.wxfApiVersion.
        callback.Register(native);
        Assert.Equal(4, Module1.wxfApiVersion);
        // The recent-files action is expected to answer false for this record.
        Assert.False(callback.OnPickerRecentFilesAction(CloudStoragePicker.WPFUI.MenuItemOperation.Open, "a.txt"));

        var legacy = new EldaRex.CloudCallback();
        *(int*)((byte*)native + 8) = 5;
        // The same block is reused with 5. Registering the EldaRex callback moves the same global
        // to 5.
        legacy.Register(native);
        Assert.Equal(5, Module1.wxfApiVersion);
        Marshal.FreeHGlobal((IntPtr)native);
    }
}
