/*
 * Relays events from the versioned cloud storage picker WPF UI to a native parent window.
 * WpfCallbackV225 and WpfCallbackV230 each implement one version's IWpfCallback interface and
 * store the parent window handle at construction. Most callbacks become a SendMessageW or
 * PostMessageW call with message 273, a fixed code in wParam and the arguments packed into lParam.
 * Where a callback returns a value, the window's reply is compared or cast into a bool or int.
 * Preview data objects are copied into a temporary unmanaged block that exists only while the send
 * is in progress.
 */
using System;
using CloudStoragePicker.V225.WPFUI;
using CloudStoragePicker.V230.WPFUI;
using System.Windows.Forms;
using System.Runtime.InteropServices;

class WpfCallbackV225 : CloudStoragePicker.V225.WPFUI.IWpfCallback
{
    /// <summary>
    /// The window that every message in this class goes to. Only the constructors assign it, and
    /// nothing changes it afterwards. A zero handle is stored as it is, with no check.
    /// </summary>
    private unsafe IntPtr parent_;

    public unsafe WpfCallbackV225(IntPtr parent)
    {
        this.parent_ = parent;
    }

    /// <summary>
    /// Overload for native HWND__ pointers. It wraps the pointer in an IntPtr and chains to the
    /// IntPtr constructor, so both paths set parent_ the same way.
    /// </summary>
    public unsafe WpfCallbackV225(HWND__* parent) : this(new IntPtr(parent))
    {
    }

    #region Methods
    public virtual unsafe void OnFilePaneMaximizeButton(bool expand)
    {
        // A bool argument travels as lParam 1 or 0. The other bool-taking notifications below use
        // the same convention.
        Module1.SendMessageW(this.parent_, 273, 9942, expand ? 1 : 0);
    }

    public virtual unsafe void OnFilePaneHideButton()
    {
        Module1.SendMessageW(this.parent_, 273, 12052, 0);
    }

    public virtual unsafe void OnFilePaneDivideWidth(bool divide)
    {
        Module1.SendMessageW(this.parent_, 273, 9946, divide ? 1 : 0);
    }

    public virtual unsafe void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        // The count is forwarded as lParam with no range check.
        Module1.SendMessageW(this.parent_, 273, 9954, selectedItemsCount);
    }

    public virtual unsafe void OnActionButtonStateChange(CloudStoragePicker.V225.WPFUI.ActionPaneButtonID id, bool state)
    {
        // Packs two values into lParam: the button id in the high 16 bits and the state flag in
        // the low 16 bits. For id 5 and state true, (5 << 16) | 1 gives 0x50001 (327681). The
        // ushort cast keeps only the low 16 bits of the id, so ids above 65535 lose their upper
        // bits.
        Module1.SendMessageW(this.parent_, 273, 9971, (uint)((uint)((ushort)id << 16) | (uint)((ushort)(state ? 1 : 0))));
    }

    public virtual unsafe void PreviewHandlerPath(CloudStoragePicker.V225.WPFUI.PreviewData previewData)
    {
        // A null previewData still sends code 9896, with lParam 0. Otherwise the structure is
        // copied to unmanaged memory and its address is sent.
        if (previewData == null)
        {
            Module1.SendMessageW(this.parent_, 273, 9896, 0);
        }
        else
        {
            // The block is sized from the object's marshalled layout, not from its managed size.
            IntPtr lpParam = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
            // fDeleteOld is false because the block is freshly allocated and holds no earlier
            // structure whose fields would need freeing.
            Marshal.StructureToPtr(previewData, lpParam, false);
            Module1.SendMessageW(this.parent_, 273, 9896, lpParam.ToPointer());
            // DestroyStructure must run before FreeHGlobal. It releases the unmanaged memory that
            // StructureToPtr allocated for reference fields, which FreeHGlobal alone would not
            // free. Both calls run right after the send returns, so the window must copy what it
            // needs from the pointer before replying.
            Marshal.DestroyStructure(lpParam, previewData.GetType());
            Marshal.FreeHGlobal(lpParam);
        }
    }

    public virtual unsafe void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(this.parent_, 273, 12096, 0);
    }

    public virtual unsafe void OnSavePreviewChanges(CloudStoragePicker.V225.WPFUI.PreviewSaveData saveData)
    {
        // Unlike PreviewHandlerPath, a null saveData sends nothing at all.
        if (saveData != null)
        {
            IntPtr lpParam = Marshal.AllocHGlobal(Marshal.SizeOf(saveData));
            Marshal.StructureToPtr(saveData, lpParam, false);
            // Uses the same allocate, send, destroy and free sequence as the preview path. The
            // pointer is valid only while the window handles this send.
            Module1.SendMessageW(this.parent_, 273, 12095, lpParam.ToPointer());
            Marshal.DestroyStructure(lpParam, saveData.GetType());
            Marshal.FreeHGlobal(lpParam);
        }
    }

    public virtual unsafe void OnIgnorePreviewChanges()
    {
        Module1.SendMessageW(this.parent_, 273, 12093, 0);
    }

    public virtual unsafe void OnActionPaneOpen()
    {
        Module1.SendMessageW(this.parent_, 273, 12094, 0);
    }

    public virtual unsafe void OnActionButtonClick(CloudStoragePicker.V225.WPFUI.ActionPaneButtonID id)
    {
        // Only the id is sent, shifted into the high word with a zero low word. For id 5, lParam
        // is 0x50000.
        Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16));
    }

    public virtual unsafe bool OnOptionButtonClick(CloudStoragePicker.V225.WPFUI.ActionPaneButtonID id)
    {
        // Sends exactly the same code and lParam as OnActionButtonClick. The only difference is
        // that the reply is read, and only a reply of 1 counts as true.
        return Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16)) == 1;
    }

    public virtual unsafe void OnActionEncryptionMethodChange(CloudStoragePicker.V225.WPFUI.ActionPaneButtonID id, int state)
    {
        // Reuses code 9973 with the state in the low word, so a state of 0 produces the same
        // lParam as OnActionButtonClick for that id. A negative state keeps only its low 16 bits,
        // so -1 becomes 0xFFFF.
        Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16) | (uint)((ushort)state));
    }

    public virtual unsafe int OnActionEncryptionMethodEnable()
    {
        // The reply is cast straight to int and returned without interpretation.
        return (int)Module1.SendMessageW(this.parent_, 273, 9938, 0);
    }

    public virtual unsafe void OnPaneTabStops(int wparam, int lparam)
    {
        // This is the only method here that takes the wParam code from the caller instead of a
        // fixed value. Both arguments are reinterpreted as uint, so -1 becomes 0xFFFFFFFF.
        Module1.SendMessageW(this.parent_, 273, (uint)wparam, (uint)lparam);
    }

    public virtual unsafe void OnPaneGetOrientation()
    {
        // The reply is discarded, so any value the window computes does not reach the caller.
        Module1.SendMessageW(this.parent_, 273, 9924, 0);
    }

    public virtual unsafe bool OnCreateDownloadList()
    {
        // Only a reply of exactly 1 maps to true; 0 or any other value gives false.
        return Module1.SendMessageW(this.parent_, 273, 9956, 0) == 1;
    }

    public virtual unsafe void OnPaneUpdateRibbonCloudStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9923, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonSMStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9960, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonIMStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9961, 0);
    }

    public virtual unsafe void OnSetContextView(bool isExpand, bool disableManageFilePanel)
    {
        // Packs disableManageFilePanel into the high word and isExpand into the low word. Both
        // true gives 0x10001 (65537); only isExpand true gives 1.
        Module1.SendMessageW(this.parent_, 273, 9978, (uint)(((uint)(ushort)(disableManageFilePanel ? 1 : 0)) << 16) | ((uint)(ushort)(isExpand ? 1 : 0)));
    }

    public virtual unsafe bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // lparam is reinterpreted as uint and forwarded unchanged. The result is true only for a
        // reply of 1.
        return Module1.SendMessageW(this.parent_, 273, 9969, (uint)lparam) == 1;
    }

    public virtual unsafe void OnActionLockQuavoTor(bool isLock)
    {
        Module1.SendMessageW(this.parent_, 273, 9966, isLock ? 1 : 0);
    }

    public virtual unsafe void OnActionGetNoftification()
    {
        Module1.SendMessageW(this.parent_, 273, 9898, 0);
    }

    public virtual unsafe void OnActionPaneHideButton()
    {
        Module1.SendMessageW(this.parent_, 273, 12108, 0);
    }

    public virtual unsafe void OnUndoExecute(bool canUndo)
    {
        Module1.SendMessageW(this.parent_, 273, 12002, canUndo ? 1 : 0);
    }

    public virtual unsafe void OnActionPreviewButton(bool expand)
    {
        Module1.SendMessageW(this.parent_, 273, 12098, (expand ? 1 : 0));
    }

    public virtual unsafe void OnExpandPreviewButton(bool expand)
    {
        Module1.SendMessageW(this.parent_, 273, 12110, (expand ? 1 : 0));
    }

    public virtual unsafe void OnFilePaneSortColumnExecute(int sortColumn)
    {
        Module1.SendMessageW(this.parent_, 273, 12017, sortColumn);
    }

    public virtual unsafe void OnFilePaneSetViewExecute(int viewProperty)
    {
        Module1.SendMessageW(this.parent_, 273, 12036, viewProperty);
    }

    public virtual unsafe void OnFilePaneSortAscendingExecute()
    {
        // Ascending and descending share code 12019 and differ only in lParam: 1 here, 0 in the
        // descending method.
        Module1.SendMessageW(this.parent_, 273, 12019, 1);
    }

    public virtual unsafe void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(this.parent_, 273, 12019, 0);
    }

    public virtual unsafe void OnFilePaneTransform(int spid)
    {
        // Only spid values 51, 42, 3 and 50 send anything. Any other value returns without
        // notifying the window.
        switch (spid)
        {
            case 51:
            case 42:
            case 3:
            case 50:
                // Here spid goes into the high word of wParam alongside the fixed code, and lParam
                // is 0. For spid 42, (42 << 16) | 12042 gives 2764554.
                Module1.SendMessageW(this.parent_, 273, (uint)(ushort)spid << 16 | 12042, 0);
                break;
        }
    }

    public virtual unsafe bool ValidateQuavoTorVersionForPreview()
    {
        return Module1.SendMessageW(this.parent_, 273, 12091, 0) == 1;
    }

    public virtual unsafe void SetScrollbarShowOrHidden(bool isShow)
    {
        Module1.SendMessageW(this.parent_, 273, 12089, isShow ? 1 : 0);
    }

    public virtual unsafe void OnActionPanePreviewSelectChange(bool next)
    {
        // Uses PostMessageW instead of SendMessageW and ignores its result, so nothing from the
        // window's handling reaches this method.
        Module1.PostMessageW(this.parent_, 273, 12039, (uint)(next ? 1 : 0));
    }

    public virtual unsafe void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(this.parent_, 273, 12043, 0);
    }

    public virtual unsafe void OnZipAndShareExecute()
    {
        Module1.SendMessageW(this.parent_, 273, 12100, 0);
    }

    public virtual unsafe int CheckShareCloudLinkMethods()
    {
        // Returns the raw reply cast to int and leaves any decoding to the caller.
        return (int)Module1.SendMessageW(this.parent_, 273, 12101, 0);
    }

    public virtual unsafe bool CheckShareWindowsCharmsSupport()
    {
        // Inverted convention: a reply of 0 maps to true, and any non-zero reply maps to false.
        return Module1.SendMessageW(this.parent_, 273, 12107, 0) == 0;
    }

    public virtual unsafe void ShareCloudLinkToEmail()
    {
        Module1.SendMessageW(this.parent_, 273, 12102, 0);
    }

    public virtual unsafe void ShareCloudLinkToIM()
    {
        Module1.SendMessageW(this.parent_, 273, 12103, 0);
    }

    public virtual unsafe void ShareCloudLinkToSM()
    {
        Module1.SendMessageW(this.parent_, 273, 12104, 0);
    }

    public virtual unsafe void ShareCloudLinkToWC()
    {
        Module1.SendMessageW(this.parent_, 273, 12106, 0);
    }

    public virtual unsafe void ShareCloudLinkToClipboard()
    {
        Module1.SendMessageW(this.parent_, 273, 12105, 0);
    }

    public virtual unsafe bool IsScheduleDeletionSupport()
    {
        // Also true only when the reply is 0.
        return Module1.SendMessageW(this.parent_, 273, 12122, 0) == 0;
    }

    public virtual unsafe void OnAccountChanges()
    {
        Module1.SendMessageW(this.parent_, 273, 12087, 0);
    }

    public virtual unsafe void ReplaceFilesWithZippedFiles(bool isReplaceZipsWithFileContent)
    {
        Module1.SendMessageW(this.parent_, 273, 12045, isReplaceZipsWithFileContent ? 1 : 0);
    }

    public virtual unsafe bool ShowSharedFilesDialog()
    {
        // True only for a reply of 0, as in the two checks above.
        return Module1.SendMessageW(this.parent_, 273, 12050, 0) == 0;
    }

    public virtual unsafe void SetZipPaneUnzipToFolder(bool isShowUnzipToFolder)
    {
        // The flag is narrowed to ushort before sending, which leaves 1 or 0 unchanged.
        Module1.SendMessageW(this.parent_, 273, 12140, (ushort)(isShowUnzipToFolder ? 1 : 0));
    }

    public virtual unsafe void ActionLoadComplete()
    {
        // Posted rather than sent, with code 12083. WpfCallbackV230 posts the same code from
        // ActionPaneLoadComplete.
        Module1.PostMessageW(this.parent_, 273, 12083, 0);
    }

    public virtual unsafe void SetManageFilesOptions(int opts)
    {
        // opts is forwarded as lParam without validation.
        Module1.SendMessageW(this.parent_, 273, 12142, opts);
    }

    #endregion
}

/// <summary>
/// Applies the same forwarding scheme to the V230 interface. Members that share a name with
/// WpfCallbackV225 send the same codes with the same packing, so a change to one mapping usually
/// has to be made in both classes.
/// </summary>
class WpfCallbackV230 : CloudStoragePicker.V230.WPFUI.IWpfCallback
{
    /// <summary>
    /// Target window handle, set once by the constructors.
    /// </summary>
    private unsafe IntPtr parent_;

    public unsafe WpfCallbackV230(IntPtr parent)
    {
        this.parent_ = parent;
    }

    /// <summary>
    /// Wraps the native pointer and chains to the IntPtr constructor.
    /// </summary>
    public unsafe WpfCallbackV230(HWND__* parent) : this(new IntPtr(parent))
    {
    }

    #region Methods
    public virtual unsafe void OnFilePaneMaximizeButton(bool expand)
    {
        Module1.SendMessageW(this.parent_, 273, 9942, expand ? 1 : 0);
    }

    public virtual unsafe void OnFilePaneHideButton()
    {
        Module1.SendMessageW(this.parent_, 273, 12052, 0);
    }

    public virtual unsafe void OnFilePaneDivideWidth(bool divide)
    {
        Module1.SendMessageW(this.parent_, 273, 9946, divide ? 1 : 0);
    }

    public virtual unsafe void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        Module1.SendMessageW(this.parent_, 273, 9954, selectedItemsCount);
    }

    public virtual unsafe void OnActionButtonStateChange(CloudStoragePicker.V230.WPFUI.ActionPaneButtonID id, bool state)
    {
        // The id goes in the high word and the state flag in the low word, with the same 16-bit
        // truncation of the id.
        Module1.SendMessageW(this.parent_, 273, 9971, (uint)((uint)((ushort)id << 16) | (uint)((ushort)(state ? 1 : 0))));
    }

    public virtual unsafe void PreviewHandlerPath(CloudStoragePicker.V230.WPFUI.PreviewData previewData)
    {
        if (previewData == null)
        {
            Module1.SendMessageW(this.parent_, 273, 9896, 0);
        }
        else
        {
            // The block lives only until the send returns. DestroyStructure and then FreeHGlobal
            // release it, in that order.
            IntPtr lpParam = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
            Marshal.StructureToPtr(previewData, lpParam, false);
            Module1.SendMessageW(this.parent_, 273, 9896, lpParam.ToPointer());
            Marshal.DestroyStructure(lpParam, previewData.GetType());
            Marshal.FreeHGlobal(lpParam);
        }
    }

    public virtual unsafe void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(this.parent_, 273, 12096, 0);
    }

    public virtual unsafe void OnSavePreviewChanges(CloudStoragePicker.V230.WPFUI.PreviewSaveData saveData)
    {
        // A null saveData is dropped without notifying the window.
        if (saveData != null)
        {
            IntPtr lpParam = Marshal.AllocHGlobal(Marshal.SizeOf(saveData));
            Marshal.StructureToPtr(saveData, lpParam, false);
            Module1.SendMessageW(this.parent_, 273, 12095, lpParam.ToPointer());
            Marshal.DestroyStructure(lpParam, saveData.GetType());
            Marshal.FreeHGlobal(lpParam);
        }
    }

    public virtual unsafe void OnIgnorePreviewChanges()
    {
        Module1.SendMessageW(this.parent_, 273, 12093, 0);
    }

    public virtual unsafe void OnActionPaneOpen()
    {
        Module1.SendMessageW(this.parent_, 273, 12094, 0);
    }

    public virtual unsafe void OnActionButtonClick(CloudStoragePicker.V230.WPFUI.ActionPaneButtonID id)
    {
        Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16));
    }

    public virtual unsafe bool OnOptionButtonClick(CloudStoragePicker.V230.WPFUI.ActionPaneButtonID id)
    {
        // True only for a reply of 1. The code and lParam are identical to OnActionButtonClick.
        return Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16)) == 1;
    }

    public virtual unsafe void OnActionEncryptionMethodChange(CloudStoragePicker.V230.WPFUI.ActionPaneButtonID id, int state)
    {
        // The state occupies the low word under the shared code 9973. A state of 0 yields the same
        // lParam as a plain click.
        Module1.SendMessageW(this.parent_, 273, 9973, (uint)((ushort)id << 16) | (uint)((ushort)state));
    }

    public virtual unsafe int OnActionEncryptionMethodEnable()
    {
        return (int)Module1.SendMessageW(this.parent_, 273, 9938, 0);
    }

    public virtual unsafe void OnPaneTabStops(int wparam, int lparam)
    {
        // The wParam comes from the caller rather than from a fixed code.
        Module1.SendMessageW(this.parent_, 273, (uint)wparam, (uint)lparam);
    }

    public virtual unsafe void OnPaneGetOrientation()
    {
        Module1.SendMessageW(this.parent_, 273, 9924, 0);
    }

    public virtual unsafe bool OnCreateDownloadList()
    {
        return Module1.SendMessageW(this.parent_, 273, 9956, 0) == 1;
    }

    public virtual unsafe void OnPaneUpdateRibbonCloudStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9923, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonSMStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9960, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonIMStates()
    {
        Module1.SendMessageW(this.parent_, 273, 9961, 0);
    }

    public virtual unsafe void OnSetContextView(bool isExpand, bool disableManageFilePanel)
    {
        Module1.SendMessageW(this.parent_, 273, 9978, (uint)(((uint)(ushort)(disableManageFilePanel ? 1 : 0)) << 16) | ((uint)(ushort)(isExpand ? 1 : 0)));
    }

    public virtual unsafe bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        return Module1.SendMessageW(this.parent_, 273, 9969, (uint)lparam) == 1;
    }

    public virtual unsafe void OnActionLockQuavoTor(bool isLock)
    {
        Module1.SendMessageW(this.parent_, 273, 9966, isLock ? 1 : 0);
    }

    public virtual unsafe void OnActionGetNoftification()
    {
        Module1.SendMessageW(this.parent_, 273, 9898, 0);
    }

    public virtual unsafe void OnActionPaneHideButton()
    {
        Module1.SendMessageW(this.parent_, 273, 12108, 0);
    }

    public virtual unsafe void OnUndoExecute(bool canUndo)
    {
        Module1.SendMessageW(this.parent_, 273, 12002, canUndo ? 1 : 0);
    }

    public virtual unsafe void OnActionPreviewButton(bool expand)
    {
        Module1.SendMessageW(this.parent_, 273, 12098, (expand ? 1 : 0));
    }

    public virtual unsafe void OnExpandPreviewButton(bool expand)
    {
        Module1.SendMessageW(this.parent_, 273, 12110, (expand ? 1 : 0));
    }

    public virtual unsafe void OnFilePaneSortColumnExecute(int sortColumn)
    {
        Module1.SendMessageW(this.parent_, 273, 12017, sortColumn);
    }

    public virtual unsafe void OnFilePaneSetViewExecute(int viewProperty)
    {
        Module1.SendMessageW(this.parent_, 273, 12036, viewProperty);
    }

    public virtual unsafe void OnFilePaneSortAscendingExecute()
    {
        Module1.SendMessageW(this.parent_, 273, 12019, 1);
    }

    public virtual unsafe void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(this.parent_, 273, 12019, 0);
    }

    public virtual unsafe void OnFilePaneTransform(int spid)
    {
        switch (spid)
        {
            case 51:
            case 42:
            case 3:
            case 50:
                // spid goes in the high word of wParam. For spid 3, (3 << 16) | 12042 gives
                // 208650.
                Module1.SendMessageW(this.parent_, 273, (uint)(ushort)spid << 16 | 12042, 0);
                break;
        }
    }

    public virtual unsafe bool ValidateQuavoTorVersionForPreview()
    {
        return Module1.SendMessageW(this.parent_, 273, 12091, 0) == 1;
    }

    public virtual unsafe void SetScrollbarShowOrHidden(bool isShow)
    {
        Module1.SendMessageW(this.parent_, 273, 12089, isShow ? 1 : 0);
    }

    public virtual unsafe void OnActionPanePreviewSelectChange(bool next)
    {
        // Posted, and the result is ignored.
        Module1.PostMessageW(this.parent_, 273, 12039, (uint)(next ? 1 : 0));
    }

    public virtual unsafe void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(this.parent_, 273, 12043, 0);
    }

    public virtual unsafe void OnZipAndShareExecute()
    {
        Module1.SendMessageW(this.parent_, 273, 12100, 0);
    }

    public virtual unsafe int CheckShareCloudLinkMethods()
    {
        return (int)Module1.SendMessageW(this.parent_, 273, 12101, 0);
    }

    public virtual unsafe bool CheckShareWindowsCharmsSupport()
    {
        // A reply of 0 maps to true.
        return Module1.SendMessageW(this.parent_, 273, 12107, 0) == 0;
    }

    public virtual unsafe void ShareCloudLinkToEmail()
    {
        Module1.SendMessageW(this.parent_, 273, 12102, 0);
    }

    public virtual unsafe void ShareCloudLinkToIM()
    {
        Module1.SendMessageW(this.parent_, 273, 12103, 0);
    }

    public virtual unsafe void ShareCloudLinkToSM()
    {
        Module1.SendMessageW(this.parent_, 273, 12104, 0);
    }

    public virtual unsafe void ShareCloudLinkToWC()
    {
        Module1.SendMessageW(this.parent_, 273, 12106, 0);
    }

    public virtual unsafe void ShareCloudLinkToClipboard()
    {
        Module1.SendMessageW(this.parent_, 273, 12105, 0);
    }

    public virtual unsafe bool IsScheduleDeletionSupport()
    {
        return Module1.SendMessageW(this.parent_, 273, 12122, 0) == 0;
    }

    public virtual unsafe void OnAccountChanges()
    {
        Module1.SendMessageW(this.parent_, 273, 12087, 0);
    }

    public virtual unsafe void ReplaceFilesWithZippedFiles(bool isReplaceZipsWithFileContent)
    {
        Module1.SendMessageW(this.parent_, 273, 12045, isReplaceZipsWithFileContent ? 1 : 0);
    }

    public virtual unsafe bool ShowSharedFilesDialog()
    {
        return Module1.SendMessageW(this.parent_, 273, 12050, 0) == 0;
    }

    public virtual unsafe void SetZipPaneUnzipToFolder(bool isShowUnzipToFolder)
    {
        Module1.SendMessageW(this.parent_, 273, 12140, (ushort)(isShowUnzipToFolder ? 1 : 0));
    }

    public virtual unsafe void FilePaneLoadComplete()
    {
        // Posted with code 12082, one below ActionPaneLoadComplete's 12083. Neither method waits
        // on or reads a reply.
        Module1.PostMessageW(this.parent_, 273, 12082, 0);
    }

    public virtual unsafe void ActionPaneLoadComplete()
    {
        // Posts the same code, 12083, that WpfCallbackV225.ActionLoadComplete posts.
        Module1.PostMessageW(this.parent_, 273, 12083, 0);
    }

    public virtual unsafe void SetManageFilesOptions(int opts)
    {
        Module1.SendMessageW(this.parent_, 273, 12142, opts);
    }

    public virtual unsafe bool IsMoveCopyToZipFileCanceled()
    {
        // Returns true only when the window replies 0. Any non-zero reply gives false.
        return Module1.SendMessageW(this.parent_, 273, 12109, 0) == 0;
    }

    public virtual unsafe void OnSlideshowButtonPressed()
    {
        // Has no counterpart in WpfCallbackV225. It sends code 12144 with lParam 0 and ignores the
        // reply.
        Module1.SendMessageW(this.parent_, 273, 12144, 0);
    }

    public virtual unsafe void SetDeletionScheduleFlag(int flag)
    {
        // flag is forwarded as lParam unchanged, with no range check.
        Module1.SendMessageW(this.parent_, 273, 12125, flag);
    }

    public virtual unsafe void OnFilePaneSetColumnsExecute()
    {
        // Sends code 12146 with lParam 0. As with the other void methods, the reply is discarded.
        Module1.SendMessageW(this.parent_, 273, 12146, 0);
    }
    #endregion
}
