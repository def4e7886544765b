/*
 * Bridges the WPF picker UI to a native parent window. Each IWpfCallback method turns a UI event
 * into a WM_COMMAND message for the window handle captured in the constructor. A command
 * identifier from the constant table goes in wParam, and any argument is packed into lParam.
 * Nearly every call uses SendMessageW, which blocks until the parent's window procedure returns,
 * and some methods read that return value as a bool or int answer. The two preview callbacks copy
 * a managed object into unmanaged memory, keep it only for the length of the send and free it
 * afterwards.
 */
using CloudStoragePicker.V215.WPFUI;
using System;
using System.Runtime.InteropServices;

internal unsafe class WpfCallbackV215 : CloudStoragePicker.V215.WPFUI.IWpfCallback
{
    /// <summary>
    /// This is the Win32 WM_COMMAND value (0x0111), and every callback sends or posts it. Actions
    /// are told apart only by the command identifier in wParam.
    /// </summary>
    private const uint WM_COMMAND = 273;
    /// <summary>
    /// The parent dispatches on these exact numbers, so a value changed here without the same
    /// change on the receiving side leaves that action unhandled. The button-click and sort-order
    /// identifiers are each shared by more than one method.
    /// </summary>
    private const ulong ID_ACTION_PANE_INIT_PREVIEW = 9896;
    private const ulong ID_ACTION_PANE_GET_NOTIFICATION = 9898;
    private const ulong ACTION_PANE_UPDATE_CLOUD_STATES = 9923;
    private const ulong ACTION_PANE_GET_RIBBON_ORIENTATION = 9924;
    private const ulong ID_ACTION_MENU_ENCRYPTION_METHOD_ENABLE = 9938;
    private const ulong ID_ACTION_PANE_MAXIMIZE_BUTTON = 9942;
    private const ulong ID_ACTION_PANE_DIVIDE_WIDTH_BUTTON = 9946;
    private const ulong ID_ACTION_PANE_SELECTED_ITEMS_CHANGED = 9954;
    private const ulong FILE_PANE_DOWNLOAD_BUTTON_CLICKED = 9956;
    private const ulong ACTION_PANE_UPDATE_SM_STATES = 9960;
    private const ulong ACTION_PANE_UPDATE_IM_STATES = 9961;
    private const ulong ID_ACTION_PANE_LOCK_QUAVOTOR = 9966;
    private const ulong ACTION_PANE_CHECK_NOTIFICATION_RESTRICTION = 9969;
    private const ulong ID_ACTION_PANE_BUTTON_STATE_CHANGE = 9971;
    private const ulong ID_ACTION_PANE_BUTTON_CLICK = 9973;
    private const ulong ID_ACTION_PANE_SET_CONTEXT_VIEW = 9978;
    private const ulong SPID_UNDO = 12002;
    private const ulong SPID_SORTBASE = 12017;
    private const ulong SPID_SORT_ASCENDINGORDESCENDING = 12019;
    private const ulong SPID_SETDETAILVIEW = 12036;
    private const ulong ID_ACTION_PANE_PREVIEW_SELECT_CHANGE = 12039;
    private const ulong SPID_DEL = 12042;
    private const ulong ID_FILE_PANE_OPEN_FROM_DEVICE = 12043;
    private const ulong REPLACEFILESWITHZIPPEDFILES = 12045;
    private const ulong SHAREDNOTIFICATION = 12050;
    private const ulong ACOUNTGETSTORAGESPACE = 12087;
    private const ulong ID_SET_SCROLLBAR_SHOW_HIDDEN = 12089;
    private const ulong ID_ACTION_VALIDATE_QUAVOTOR_VERSION_FOR_PREVIEW = 12091;
    private const ulong ID_ACTION_PANE_DELETE_FULL_PREVIEW_FILE = 12093;
    private const ulong ID_ACTION_PANE_INIT_PREVIEW_FROM_FULL_DATA = 12094;
    private const ulong ID_ACTION_PANE_SAVE_PREVIEW_CHANGES = 12095;
    private const ulong ID_ACTION_PANE_PREPARE_PREVIEW_FULL_DATA = 12096;
    private const ulong ID_ACTION_PREVIEW_BUTTON = 12098;
    private const ulong ZIPANDSHARE = 12100;
    private const ulong SETSHARECLOUDLINKMENU = 12101;
    private const ulong SHARECLOUDLINKTOEMAIL = 12102;
    private const ulong SHARECLOUDLINKTOIM = 12103;
    private const ulong SHARECLOUDLINKTOSM = 12104;
    private const ulong SHARECLOUDLINKTOCOPY = 12105;

    /// <summary>
    /// Every message goes to this handle, which is stored as given and never checked for null.
    /// </summary>
    HWND__* parent_;

    public WpfCallbackV215(HWND__* parent)
        :base()
    {
        parent_ = parent;
    }
    public void OnFilePaneMaximizeButton(bool expand)
    {
        // Flags are sent as 1 or 0 in lParam, the same convention used by every boolean-only
        // callback in this class.
        int e_expand = expand ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_MAXIMIZE_BUTTON, e_expand);
    }
    public void OnFilePaneDivideWidth(bool divide)
    {
        int e_divide = divide ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_DIVIDE_WIDTH_BUTTON, e_divide);
    }
    public void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_SELECTED_ITEMS_CHANGED, selectedItemsCount);
    }
    public void OnActionButtonStateChange(ActionPaneButtonID id, [MarshalAs(UnmanagedType.U1)] bool state)
    {
        int st = state ? 1 : 0;
        // Packs the button id into the high 16 bits of lParam and the state flag into the low 16
        // bits. For id 5 and state true, 5 << 16 | 1 gives 0x00050001 (327681). Ids of 0x8000 and
        // above make fid negative as an int. Casting through uint before long zero-extends the
        // value, so the same 32-bit pattern still arrives.
        int fid = ((ushort)id << 16);
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_STATE_CHANGE, (long)(uint)(fid | (ushort)st));
    }
    public void PreviewHandlerPath(PreviewData previewData)
    {
        if (previewData == null) {
            // A null argument still notifies the parent, with lParam 0 in place of a pointer.
            Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_INIT_PREVIEW, 0);
        } else {
            IntPtr previewHandlerPathData;
            IntPtr allocatePreviewHandlerPathData = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
            previewHandlerPathData = allocatePreviewHandlerPathData;
            // Copies the managed object into the freshly allocated block. fDeleteOld is false
            // because the block holds no earlier structure to release.
            Marshal.StructureToPtr(previewData, allocatePreviewHandlerPathData, false);
            void* e_previewData;
            e_previewData = previewHandlerPathData.ToPointer();
            // The pointer is valid only during this synchronous call. As soon as SendMessageW
            // returns, the block is torn down, so the parent has to copy anything it needs before
            // returning.
            Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_INIT_PREVIEW, (long)e_previewData);

            // DestroyStructure releases the unmanaged sub-allocations that StructureToPtr made for
            // marshaled fields such as strings. It has to run before FreeHGlobal, while the block
            // still holds those pointers.
            Marshal.DestroyStructure(previewHandlerPathData, previewData.GetType());
            Marshal.FreeHGlobal(previewHandlerPathData);
        }
    }
    public void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_PREPARE_PREVIEW_FULL_DATA, 0);
    }
    public void OnSavePreviewChanges(PreviewSaveData saveData)
    {
        // Unlike PreviewHandlerPath, a null argument sends no message at all.
        if (saveData != null) {
            IntPtr previewSaveData;
            IntPtr allocateSaveData = Marshal.AllocHGlobal(Marshal.SizeOf(saveData));
            previewSaveData = allocateSaveData;
            Marshal.StructureToPtr(saveData, allocateSaveData, false);
            void* e_saveData;
            e_saveData = previewSaveData.ToPointer();
            Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_SAVE_PREVIEW_CHANGES, (long)e_saveData);
            Marshal.DestroyStructure(previewSaveData, saveData.GetType());
            Marshal.FreeHGlobal(previewSaveData);
        }
    }
    public void OnIgnorePreviewChanges()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_DELETE_FULL_PREVIEW_FILE, 0);
    }
    public void OnActionPaneOpen()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_INIT_PREVIEW_FROM_FULL_DATA, 0);
    }
    public void OnActionButtonClick(CloudStoragePicker.V215.WPFUI.ActionPaneButtonID id)
    {
        // The button id fills the high word of lParam and the low word stays 0, so id 3 gives 3 <<
        // 16 = 196608.
        int fid = ((ushort)id << 16);

        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (uint)(fid));
    }
    public  bool OnOptionButtonClick(CloudStoragePicker.V215.WPFUI.ActionPaneButtonID id)
    {
        int fid = ((ushort)id << 16);

        // Sends the same command and lParam layout as OnActionButtonClick. The only difference is
        // that the parent's result is read, and only exactly 1 counts as true.
        return (Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (uint)fid) == 1);
    }
    public  void OnActionEncryptionMethodChange(ActionPaneButtonID id, int state)
    {
        int fid = ((ushort)id << 16);

        // Also goes out as a button click, but with the caller's state in the low word. The
        // (ushort) cast keeps only the low 16 bits, so a state of 65537 arrives as 1 and -1
        // arrives as 0xFFFF.
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (long)(uint)(fid | (ushort)state));
    }
    public  int OnActionEncryptionMethodEnable()
    {
        return (int)Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_MENU_ENCRYPTION_METHOD_ENABLE, 0);
    }

    public void OnPaneTabStops(int wparam, int lparam)
    {
        // Both arguments pass straight through. The caller's wparam is used as the command
        // identifier itself instead of one of the constants above.
        Module1.SendMessageW(parent_, WM_COMMAND, (uint)(wparam), (uint)(lparam));
    }
    public  void OnPaneGetOrientation()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_GET_RIBBON_ORIENTATION, 0);
    }
    public  bool OnCreateDownloadList()
    {
        return (Module1.SendMessageW(parent_, WM_COMMAND, FILE_PANE_DOWNLOAD_BUTTON_CLICKED, 0) == 1);
    }
    public  void OnPaneUpdateRibbonCloudStates()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_UPDATE_CLOUD_STATES, 0);
    }
    public  void OnPaneUpdateRibbonSMStates()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_UPDATE_SM_STATES, 0);
    }
    public  void OnPaneUpdateRibbonIMStates()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_UPDATE_IM_STATES, 0);
    }
    public  void OnSetContextView(bool isExpand, bool disableManageFilePanel)
    {
        int e_expand = isExpand ? 1 : 0;
        int e_disableManageFilePanel = disableManageFilePanel ? 1 : 0;
        // The disable flag goes in the high word and the expand flag in the low word. With both
        // true the value is 0x00010001 (65537); with only isExpand true it is 1.
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_SET_CONTEXT_VIEW, (long)(uint)((ushort)e_disableManageFilePanel << 16 | (ushort)e_expand));
    }
    public  bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // The caller's value is reinterpreted as uint, so a negative number keeps its bit pattern.
        // The answer is true only when the parent returns 1.
        return (Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_CHECK_NOTIFICATION_RESTRICTION, (uint)lparam) == 1);
    }
    public  void OnActionLockQuavoTor(bool isLock)
    {
        int e_isLock = isLock ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_LOCK_QUAVOTOR, e_isLock);
    }
    public  void OnActionGetNoftification()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_GET_NOTIFICATION, 0);
    }
    public void OnUndoExecute(bool canUndo)
    {
        int iscanUndo = canUndo ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_UNDO, iscanUndo);
    }
    public  void OnActionPreviewButton(bool expand)
    {
        int e_expand = expand ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PREVIEW_BUTTON, e_expand);
    }
    public  void OnFilePaneSortColumnExecute(int sortColumn)
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SORTBASE, sortColumn);
    }
    public  void OnFilePaneSetViewExecute(int viewProperty)
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SETDETAILVIEW, viewProperty);
    }
    public  void OnFilePaneSortAscendingExecute()
    {
        // Ascending and descending share one command; lParam 1 selects ascending and 0 selects
        // descending.
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SORT_ASCENDINGORDESCENDING, 1);
    }
    public  void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SORT_ASCENDINGORDESCENDING, 0);
    }

    public  void OnFilePaneTransform(int spid)
    {
        // Only spids 42 and 3 are forwarded; any other value returns without sending anything.
        if (spid == 42 || spid == 3) {
            // Here the spid goes into the high word of wParam, which WM_COMMAND treats as the
            // notification code, and SPID_DEL goes into the low word as the command id. For spid
            // 42, 42 << 16 | 12042 gives 2764554, and lParam stays 0.
            Module1.SendMessageW(parent_, WM_COMMAND, (uint)((ushort)spid << 16) | SPID_DEL, 0);
        }
    }
    public  bool ValidateQuavoTorVersionForPreview()
    {
        return (Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_VALIDATE_QUAVOTOR_VERSION_FOR_PREVIEW, 0) == 1);

    }
    public  void SetScrollbarShowOrHidden(bool isShow)
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_SET_SCROLLBAR_SHOW_HIDDEN, (uint)(isShow ? 1 : 0));
    }
    public  void OnActionPanePreviewSelectChange(bool next)
    {
        int selectMethod = next ? 1 : 0;
        // Posted instead of sent: the message is queued and this method returns without waiting
        // for the parent, so there is no result to read.
        Module1.PostMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_PREVIEW_SELECT_CHANGE, selectMethod);
    }
    public  void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ID_FILE_PANE_OPEN_FROM_DEVICE, 0);
    }
    public  void OnZipAndShareExecute()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ZIPANDSHARE, 0);
    }
    public  int CheckShareCloudLinkMethods()
    {
        return (int)Module1.SendMessageW(parent_, WM_COMMAND, SETSHARECLOUDLINKMENU, 0);
    }
    public  void ShareCloudLinkToEmail()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SHARECLOUDLINKTOEMAIL, 0);
    }
    public  void ShareCloudLinkToIM()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SHARECLOUDLINKTOIM, 0);
    }
    public  void ShareCloudLinkToSM()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SHARECLOUDLINKTOSM, 0);
    }
    public  void ShareCloudLinkToClipboard()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SHARECLOUDLINKTOCOPY, 0);
    }
    public  void OnAccountChanges()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, ACOUNTGETSTORAGESPACE, 0);
    }
    public  void ReplaceFilesWithZippedFiles(bool isReplaceZipsWithFileContent)
    {
        int replace = isReplaceZipsWithFileContent ? 1 : 0;
        Module1.SendMessageW(parent_, WM_COMMAND, REPLACEFILESWITHZIPPEDFILES, replace);
    }
    public  bool ShowSharedFilesDialog()
    {
        // This is the reverse of the other bool callbacks: it returns true when the parent returns
        // 0 and false for any other result.
        return (Module1.SendMessageW(parent_, WM_COMMAND, SHAREDNOTIFICATION, 0) == 0);
    }
}
