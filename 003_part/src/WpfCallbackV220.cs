/*
 * Forwards events from the WPF picker UI to a native parent window as WM_COMMAND messages. A
 * command identifier from the constant table goes in wParam, and flags, counts, packed ids or a
 * pointer to marshaled data go in lParam. All calls target the single window handle given to the
 * constructor, and most go through SendMessageW, so they run the parent's handler before
 * returning. Some methods turn the handler's result into a bool or int. Preview data is copied
 * into unmanaged memory that lives only until the send returns. The load-complete and
 * preview-selection notices are posted and are not waited for.
 */
using CloudStoragePicker.V220.WPFUI;
using System;
using System.Runtime.InteropServices;

internal unsafe class WpfCallbackV220 : CloudStoragePicker.V220.WPFUI.IWpfCallback
{
    /// <summary>
    /// This is the standard Win32 WM_COMMAND value (0x0111). Every method uses it, and the wParam
    /// identifier alone says which action is meant.
    /// </summary>
    private const uint WM_COMMAND = 273;
    /// <summary>
    /// The receiver dispatches on these numbers, so they must stay identical on both sides. The
    /// button-click and sort-order identifiers are each reused by several methods with different
    /// lParam contents.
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
    /// <summary>
    /// Used only by ActionLoadComplete, which posts it instead of sending it.
    /// </summary>
    private const ulong ACTION_PANE_LOAD_COMPLETE = 12083;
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
    private const ulong ACTION_PANE_SHOW_UNZIPTOFOLDER = 12140;

    /// <summary>
    /// Stored unchanged by the constructor and never null-checked, so every message depends on it
    /// naming a live window.
    /// </summary>
    HWND__* parent_;

    public WpfCallbackV220(HWND__* parent)
        :base()
    {
        parent_ = parent;
    }
    public void OnFilePaneMaximizeButton(bool expand)
    {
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
        // The button id goes in the high word of lParam and the 1/0 state in the low word. For id
        // 2 and state false the value is 0x00020000 (131072). The uint cast before widening to
        // long zero-extends ids of 0x8000 and above, whose shifted value is negative as an int.
        int fid = ((ushort)id << 16);
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_STATE_CHANGE, (long)(uint)(fid | (ushort)st));
    }
    public void PreviewHandlerPath(PreviewData previewData)
    {
        // A null argument still reaches the parent, with lParam 0 in place of a pointer.
        if (previewData == null) {
            Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_INIT_PREVIEW, 0);
        } else {
            IntPtr previewHandlerPathData;
            IntPtr allocatePreviewHandlerPathData = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
            previewHandlerPathData = allocatePreviewHandlerPathData;
            // Marshals the object into the newly allocated block. fDeleteOld is false because no
            // earlier structure lives there.
            Marshal.StructureToPtr(previewData, allocatePreviewHandlerPathData, false);
            void* e_previewData;
            e_previewData = previewHandlerPathData.ToPointer();
            // The parent receives a pointer that is valid only until this call returns. The memory
            // is released right after, so the handler must copy whatever it keeps.
            Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_INIT_PREVIEW, (long)e_previewData);

            // Frees any unmanaged memory that marshaling created for the object's fields, and must
            // come before FreeHGlobal frees the block holding those pointers.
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
        // A null argument means no message is sent at all.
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
    public void OnActionButtonClick(CloudStoragePicker.V220.WPFUI.ActionPaneButtonID id)
    {
        int fid = ((ushort)id << 16);

        // The id occupies the high word of lParam and the low word is 0, so id 7 gives 458752.
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (uint)(fid));
    }
    public  bool OnOptionButtonClick(CloudStoragePicker.V220.WPFUI.ActionPaneButtonID id)
    {
        int fid = ((ushort)id << 16);

        // Uses the same command and lParam layout as OnActionButtonClick, but returns true only
        // when the parent's result is exactly 1.
        return (Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (uint)fid) == 1);
    }
    public  void OnActionEncryptionMethodChange(ActionPaneButtonID id, int state)
    {
        int fid = ((ushort)id << 16);

        // Routed through the button-click command, with the caller's state in the low word. The
        // (ushort) cast drops everything above 16 bits, so 65538 arrives as 2.
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_BUTTON_CLICK, (long)(uint)(fid | (ushort)state));
    }
    public  int OnActionEncryptionMethodEnable()
    {
        return (int)Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_MENU_ENCRYPTION_METHOD_ENABLE, 0);
    }

    public void OnPaneTabStops(int wparam, int lparam)
    {
        // No constant is used here: the caller's wparam becomes the command identifier and lparam
        // is forwarded as-is.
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
        // The disable flag goes in the high word and the expand flag in the low word. isExpand
        // false with disableManageFilePanel true gives 0x00010000 (65536).
        Module1.SendMessageW(parent_, WM_COMMAND, ID_ACTION_PANE_SET_CONTEXT_VIEW, (long)(uint)((ushort)e_disableManageFilePanel << 16 | (ushort)e_expand));
    }
    public  bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // Negative inputs keep their bit pattern through the uint cast, and only a result of 1
        // counts as true.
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
        // Both sort directions share one identifier, with lParam 1 for ascending and 0 for
        // descending.
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SORT_ASCENDINGORDESCENDING, 1);
    }
    public  void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(parent_, WM_COMMAND, SPID_SORT_ASCENDINGORDESCENDING, 0);
    }

    public  void OnFilePaneTransform(int spid)
    {
        // Only spids 42, 3, 50 and 51 reach the parent. The switch has no default, so any other
        // value is dropped silently.
        switch (spid) {
            case 42:
            case 3:
            case 50:
            case 51:
            // The spid goes into the high word of wParam, the WM_COMMAND notification-code slot,
            // and SPID_DEL goes into the low word. For spid 50, 50 << 16 | 12042 gives 3288842,
            // and lParam stays 0.
            Module1.SendMessageW(parent_, WM_COMMAND, (uint)((ushort)spid << 16) | SPID_DEL, 0);
            break;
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
        // Posted to the parent's queue: this returns at once without waiting for the handler, so
        // no result can be read.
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
        // Reversed from the other bool callbacks: it returns true only when the parent returns 0.
        return (Module1.SendMessageW(parent_, WM_COMMAND, SHAREDNOTIFICATION, 0) == 0);
    }
    public void SetZipPaneUnzipToFolder(bool isShowUnzipToFolder)
    {
        int e_isShowUnzipToFolder = isShowUnzipToFolder ? 1 : 0;
        // The flag is 1 or 0 before the (ushort) cast, so the cast leaves its value unchanged.
        Module1.SendMessageW(parent_, WM_COMMAND, ACTION_PANE_SHOW_UNZIPTOFOLDER,(ushort) e_isShowUnzipToFolder);
    }
    public void ActionLoadComplete()
    {
        // Posted, so the notice waits in the queue behind messages already pending for the parent,
        // and this method returns without waiting for it to be handled.
        Module1.PostMessageW(parent_, WM_COMMAND, ACTION_PANE_LOAD_COMPLETE, 0);
    }
   
}
