/*
 * Implements IWpfCallback from CloudStoragePickerPaneUI.WPFUI by turning each pane event into
 * message 273 (WM_COMMAND) sent to the parent window handle given at construction. The command ID
 * goes in wParam and the argument in lParam, and some methods pack two 16-bit values into one
 * parameter. Methods that carry a structure copy it into an unmanaged buffer for the length of one
 * SendMessageW call. A few methods read the result of the send as a bool or int. The rest ignore
 * it, and the post-based methods do not wait for the parent at all. The only shared state is
 * parent_, which the constructor sets and nothing later changes.
 */
using System;
using System.Runtime.InteropServices;
using CloudStoragePickerPaneUI.WPFUI;

class WpfCallback : IWpfCallback
{
    /// <summary>
    /// Raw window handle that receives every message sent by this class. The class only stores it
    /// and never creates or destroys the window, so it must stay valid as long as callbacks can
    /// arrive.
    /// </summary>
    unsafe private HWND__ *parent_;

    public unsafe WpfCallback(HWND__* parent)
    {
        this.parent_ = parent;
    }

    unsafe public virtual void OnFilePaneMaximizeButton(bool expand)
    {
        // lParam is 1 for expand and 0 otherwise, so the receiver sees only those two values.
        Module1.SendMessageW(parent_, 273, 9942, expand ? 1 : 0);
    }

    unsafe public virtual void OnFilePaneHideButton()
    {
        Module1.SendMessageW(parent_, 273, 12052, 0);
    }

    unsafe public virtual void OnFilePaneCloseButton()
    {
        Module1.SendMessageW(parent_, 273, 13171, 0);
    }

    unsafe public virtual void OnFilePaneDivideWidth(bool divide)
    {
        Module1.SendMessageW(parent_, 273, 9946, divide ? 1 : 0);
    }

    unsafe public virtual void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        // The count goes out unchanged as lParam, so 0 selected items sends 0.
        Module1.SendMessageW(parent_, 273, 9954, selectedItemsCount);
    }

    /// <summary>
    /// A null previewData still notifies the parent, with lParam 0 standing for no data.
    /// OnSavePreviewChanges and SetSearhOptions send nothing on null instead.
    /// </summary>
    unsafe public virtual void PreviewHandlerPath(PreviewData previewData)
    {
        if (null == previewData)
        {
            Module1.SendMessageW(parent_, 273, 9896, 0);
            return;
        }

        // The size comes from the marshalled layout of previewData's type, not from its managed
        // size.
        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
        // fDeleteOld is false because memory fresh from AllocHGlobal holds no earlier structure
        // whose nested allocations could be freed.
        Marshal.StructureToPtr(previewData, ptr, false);
        // The buffer address is widened to a long lParam. It is only valid until the next two
        // lines free it, so the receiver has to copy what it needs while it handles the message.
        Module1.SendMessageW(parent_, 273, 9896, (long)ptr.ToPointer());
        // Releases memory that StructureToPtr allocated for nested fields such as strings. This
        // must run before FreeHGlobal, while the buffer can still be read.
        Marshal.DestroyStructure(ptr, previewData.GetType());
        Marshal.FreeHGlobal(ptr);
    }

    unsafe public virtual void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(parent_, 273, 12096, 0);
    }

    unsafe public virtual void OnSavePreviewChanges(PreviewSaveData saveData)
    {
        // A null saveData sends no message at all.
        if (null != saveData)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(saveData));
            Marshal.StructureToPtr(saveData, ptr, false);
            Module1.SendMessageW(parent_, 273, 12095, (long)ptr.ToPointer());
            Marshal.DestroyStructure(ptr, saveData.GetType());
            Marshal.FreeHGlobal(ptr);
        }
    }

    unsafe public virtual void OnIgnorePreviewChanges()
    {
        Module1.SendMessageW(parent_, 273, 12093, 0);
    }

    unsafe public virtual void OnActionPaneOpen()
    {
        Module1.SendMessageW(parent_, 273, 12094, 0);
    }

    unsafe public virtual void OnActionButtonClick(ActionPaneButtonID id)
    {
        // The button ID sits in the high word and the low word is 0. For example, id 5 gives
        // lParam 5 << 16 = 327680.
        Module1.SendMessageW(parent_, 273, 9973, ((uint)(ushort)id) << 16);
    }

    unsafe public virtual bool OnOptionButtonClick(ActionPaneButtonID id, bool shareFromFilePane)
    {
        // Uses the same command as OnActionButtonClick, but sets the low bit when
        // shareFromFilePane is true, so id 5 with true gives 327681. Returns true only when the
        // parent answers exactly 1.
        return Module1.SendMessageW(parent_, 273, 9973, ((uint)(ushort)id << 16) | (uint)(shareFromFilePane ? 1 : 0)) == 1;
    }

    unsafe public virtual void OnPaneTabStops(int wparam, int lparam)
    {
        // The caller picks both the command ID and the argument. A negative int becomes a large
        // uint through the cast.
        Module1.SendMessageW(parent_, 273, (uint)wparam, (uint)lparam);
    }

    unsafe public virtual void OnPaneGetOrientation()
    {
        Module1.SendMessageW(parent_, 273, 9924, 0);
    }

    unsafe public virtual bool OnCreateDownloadList()
    {
        return Module1.SendMessageW(parent_, 273, 9956, 0) == 1;
    }

    unsafe public virtual void OnPaneUpdateRibbonCloudStates()
    {
        Module1.SendMessageW(parent_, 273, 9923, 0);
    }

    unsafe public virtual void OnPaneUpdateRibbonSMStates()
    {
        Module1.SendMessageW(parent_, 273, 9960, 0);
    }

    unsafe public virtual void OnPaneUpdateRibbonIMStates()
    {
        Module1.SendMessageW(parent_, 273, 9961, 0);
    }

    unsafe public virtual void OnSetContextView(bool isExpand, ManageFilePanelStatus status)
    {
        // The status value, cut to 16 bits, goes in the high word and isExpand in the low word.
        Module1.SendMessageW(parent_, 273, 9978, ((uint)(ushort)(status) << 16) | (uint)(isExpand == true ? 1 : 0));
    }

    unsafe public virtual void OnSetRibbonShareTab(bool disableSmartShare, bool disableZipAndShare)
    {
        // disableZipAndShare goes in the high word and disableSmartShare in the low word. For
        // example, true and false give 65536, and both true give 65537.
        Module1.SendMessageW(parent_, 273, 9980, (((uint)((ushort)(disableZipAndShare ? 1 : 0))) << 16) | (ushort)(disableSmartShare ? 1 : 0));
    }

    unsafe public virtual bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // Returns true only when the result is exactly 1. Any other value, including 0, counts as
        // false.
        return Module1.SendMessageW(parent_, 273, 9969, (uint)lparam) == 1;
    }

    unsafe public virtual void OnActionLockQuavoTor(bool isLock)
    {
        Module1.SendMessageW(parent_, 273, 9966, isLock == true ? 1 : 0);
    }

    unsafe public virtual void OnActionGetNoftification()
    {
        Module1.SendMessageW(parent_, 273, 9898, 0);
    }

    unsafe public virtual void OnActionPaneHideButton()
    {
        Module1.SendMessageW(parent_, 273, 12108, 0);
    }

    unsafe public virtual void OnActionPaneCloseButton()
    {
        Module1.SendMessageW(parent_, 273, 13170, 0);
    }

    unsafe public virtual void OnUndoExecute(bool canUndo)
    {
        Module1.SendMessageW(parent_, 273, 12002, canUndo == true ? 1 : 0);
    }

    unsafe public virtual void OnActionPreviewButton(bool expand)
    {
        Module1.SendMessageW(parent_, 273, 12098, expand == true ? 1 : 0);
    }

    unsafe public virtual void OnExpandPreviewButton(bool expand)
    {
        Module1.SendMessageW(parent_, 273, 12110, expand == true ? 1 : 0);
    }

    unsafe public virtual void OnFilePaneSortColumnExecute(int sortColumn)
    {
        Module1.SendMessageW(parent_, 273, 12017, sortColumn);
    }

    unsafe public virtual void OnFilePaneSetViewExecute(int viewProperty)
    {
        Module1.SendMessageW(parent_, 273, 12036, viewProperty);
    }

    unsafe public virtual void OnFilePaneSortAscendingExecute()
    {
        // Ascending and descending share command 12019, and only lParam tells them apart: 1 here,
        // 0 in OnFilePaneSortyDescendingExecute.
        Module1.SendMessageW(parent_, 273, 12019, 1);
    }

    unsafe public virtual void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(parent_, 273, 12019, 0);
    }

    unsafe public virtual void OnFilePaneTransform(int spid)
    {
        // Only the listed spid values send anything, and every other value is ignored without a
        // message.
        switch (spid)
        {
            case 42:
            case 3:
            case 50:
            case 5:
            case 51:
            case 65:
            case 66:
            case 70:
                // Unlike the other methods, the argument is packed into wParam itself: spid in the
                // high word and 12042 in the low word, with lParam 0. For example, spid 42 gives
                // wParam 42 * 65536 + 12042 = 2764554.
                Module1.SendMessageW(this.parent_, 273, ((uint)(ushort)spid << 16) | 12042, 0);
                break;
        }

    }

    unsafe public virtual bool ValidateQuavoTorVersionForPreview()
    {
        return Module1.SendMessageW(parent_, 273, 12091, 0) == 1;
    }

    unsafe public virtual void SetScrollbarShowOrHidden(bool isShow)
    {
        Module1.SendMessageW(parent_, 273, 12089, (uint)(isShow ? 1 : 0));
    }

    unsafe public virtual void OnActionPanePreviewSelectChange(int next)
    {
        // Posted rather than sent, so this returns before the parent handles it. next goes as
        // lParam unchanged.
        Module1.PostMessageW(parent_, 273, 12039, next);
    }

    unsafe public virtual void OnActionPanePreviewDelete()
    {
        Module1.SendMessageW(parent_, 273, 12116, 0);
    }

    unsafe public virtual void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(parent_, 273, 12043, 0);
    }

    unsafe public virtual void OnZipAndShareExecute()
    {
        Module1.SendMessageW(parent_, 273, 12100, 0);
    }

    unsafe public virtual void OnCreateAQuavoTorJobExecute()
    {
        Module1.SendMessageW(parent_, 273, 13109, 0);
    }

    unsafe public virtual int CheckShareCloudLinkMethods()
    {
        // The result is narrowed to int, so any bits above 32 are dropped.
        return (int)Module1.SendMessageW(parent_, 273, 12101, 0);
    }

    unsafe public virtual bool CheckShareWindowsCharmsSupport()
    {
        // Here the check is reversed: true means the parent answered 0.
        return Module1.SendMessageW(parent_, 273, 12107, 0) == 0;
    }

    unsafe public virtual void ShareCloudLinkToEmail()
    {
        Module1.SendMessageW(parent_, 273, 12102, 0);
    }

    unsafe public virtual void ShareCloudLinkToIM()
    {
        Module1.SendMessageW(parent_, 273, 12103, 0);
    }

    unsafe public virtual void ShareCloudLinkToSM()
    {
        Module1.SendMessageW(parent_, 273, 12104, 0);
    }

    unsafe public virtual void ShareCloudLinkToWC()
    {
        Module1.SendMessageW(parent_, 273, 12106, 0);
    }

    unsafe public virtual void ShareCloudLinkToClipboard()
    {
        Module1.SendMessageW(parent_, 273, 12105, 0);
    }

    unsafe public virtual bool IsScheduleDeletionSupport()
    {
        // True when the parent answers 0, the same as CheckShareWindowsCharmsSupport.
        return Module1.SendMessageW(parent_, 273, 12122, 0) == 0;
    }

    unsafe public virtual void OnAccountChanges()
    {
        Module1.SendMessageW(parent_, 273, 12087, 0);
    }

    unsafe public virtual void ReplaceFilesWithZippedFiles(bool isReplaceZipsWithFileContent)
    {
        Module1.SendMessageW(parent_, 273, 12045, isReplaceZipsWithFileContent ? 1 : 0);
    }

    unsafe public virtual bool ShowSharedFilesDialog()
    {
        // Returns true when the result is 0, not 1.
        return Module1.SendMessageW(parent_, 273, 12050, 0) == 0;
    }

    unsafe public virtual void SetZipPaneUnzipToFolder(bool isShowUnzipToFolder)
    {
        // The ushort cast does not change the value, which is always 0 or 1.
        Module1.SendMessageW(parent_, 273, 12140, (ushort)(isShowUnzipToFolder ? 1 : 0));
    }

    unsafe public virtual void FilePaneLoadComplete()
    {
        // Posted, so the parent learns of the load only after its queue reaches the message. No
        // result is read.
        Module1.PostMessageW(parent_, 273, 12082, 0);
    }

    unsafe public virtual void ActionPaneLoadComplete()
    {
        // Posted the same way as FilePaneLoadComplete, with its own command ID.
        Module1.PostMessageW(parent_, 273, 12083, 0);
    }

    unsafe public virtual void ActionPaneLoadAlready(bool isLoadAlready)
    {
        Module1.SendMessageW(parent_, 273, 12114, isLoadAlready ? 1 : 0);
    }

    unsafe public virtual void SetActionPanePreviewFileVisible()
    {
        Module1.SendMessageW(parent_, 273, 12115, 0);
    }

    unsafe public virtual void SetManageFilesOptions(int opts)
    {
        Module1.SendMessageW(parent_, 273, 12142, opts);
    }

    unsafe public virtual bool IsMoveCopyToZipFileCanceled()
    {
        // True when the parent answers 0.
        return Module1.SendMessageW(parent_, 273, 12109, 0) == 0;
    }

    unsafe public virtual void OnSlideshowButtonPressed()
    {
        Module1.SendMessageW(parent_, 273, 12144, 0);
    }

    unsafe public virtual void SetDeletionScheduleFlag(int flag)
    {
        Module1.SendMessageW(parent_, 273, 12125, flag);
    }

    unsafe public virtual void OnFilePaneSetColumnsExecute()
    {
        Module1.SendMessageW(parent_, 273, 12146, 0);
    }

    unsafe public virtual void SetSearhOptions(SearchMsgData searchMsgData)
    {
        // Uses the same marshal, send and free steps as PreviewHandlerPath, but skips the message
        // entirely when searchMsgData is null.
        if (null != searchMsgData)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(searchMsgData));
            Marshal.StructureToPtr(searchMsgData, ptr, false);
            Module1.SendMessageW(parent_, 273, 12151, (long)ptr.ToPointer());
            Marshal.DestroyStructure(ptr, searchMsgData.GetType());
            Marshal.FreeHGlobal(ptr);
        }
    }

    unsafe public virtual void SetCurrentFolderStatus(bool fEnabled)
    {
        Module1.SendMessageW(parent_, 273, 13110, fEnabled == true ? 1 : 0);
    }

    unsafe public virtual void SetAllSubfoldersStatus(bool fEnabled)
    {
        Module1.SendMessageW(parent_, 273, 13111, fEnabled == true ? 1 : 0);
    }

    unsafe public virtual void SetZipPaneFocus(bool isFocus)
    {
        // Sends 1 or 0 as lParam. SetFilePaneActive and SetZipPaneHighlight below follow the same
        // pattern.
        Module1.SendMessageW(parent_, 273, 13172, (ushort)(isFocus ? 1 : 0));
    }

    unsafe public virtual void SetFilePaneActive(bool isActive)
    {
        Module1.SendMessageW(parent_, 273, 13175, (ushort)(isActive ? 1 : 0));
    }

    unsafe public virtual void OnPreviewToolButtonUpdate()
    {
        Module1.SendMessageW(parent_, 273, 13176, 0);
    }

    unsafe public virtual void SetZipPaneHighlight(bool isHighlight)
    {
        Module1.SendMessageW(parent_, 273, 13177, (ushort)(isHighlight ? 1 : 0));
    }
}
