/*
 * Forwards UI events from the WPF panes to a native parent window as window messages, implementing
 * IWpfCallback. Every method sends the same message number, WPF_MESSAGE_BASE, to the handle stored
 * at construction, and tells events apart by putting an ID from WpfMessageId in the wParam slot,
 * with any argument packed into lParam. Most calls go through Module1.SendMessageW; three use
 * Module1.PostMessageW and carry only plain integers. Methods that return a value read it from the
 * SendMessageW result, either comparing it to 1 or 0 or handing it back as an int. Structured data
 * is copied into unmanaged memory that is freed as soon as the send returns.
 */
using CloudStoragePicker.V240.WPFUI;
using System;
using System.Runtime.InteropServices;


internal unsafe class WpfCallbackV240 : IWpfCallback
{
    /// <summary>
    /// Event IDs that travel in wParam, not as the message number itself. The receiving window has
    /// to decode the same values, so changing one here without changing the receiver breaks that
    /// event.
    /// </summary>
    private static class WpfMessageId
    {
        /// <summary>
        /// The only message number used by any method in this class; every event is distinguished
        /// by its wParam value instead.
        /// </summary>
        public const uint WPF_MESSAGE_BASE = 273;
        public const uint WPF_MESSAGE_CALLBACK_PREVIEW_SET_DATA = 9896;
        public const uint WPF_MESSAGE_GET_NOTIFICATION = 9898;
        public const uint WPF_MESSAGE_CALLBACK_UPDATE_CLOUD_STATE = 9923;
        public const uint WPF_MESSAGE_GET_ORIENTATION = 9924;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_ENABLE_ENCRYPTION_METHOD = 9938;
        public const uint WPF_MESSAGE_CALLBACK_FILEPANE_EXPAND = 9942;
        public const uint WPF_MESSAGE_CALLBACK_FILEPANE_DIVIDE = 9946;
        public const uint WPF_MESSAGE_CALLBACK_FILEPANE_SELECTION_CHANGE = 9954;
        public const uint WPF_MESSAGE_CALLBACK_CREATE_DOWNLOAD_LIST = 9956;
        public const uint WPF_MESSAGE_CALLBACK_UPDATE_SM_STATE = 9960;
        public const uint WPF_MESSAGE_CALLBACK_UPDATE_IM_STATE = 9961;
        public const uint WPF_MESSAGE_CALLBACK_LOCK_QUAVOTOR_FILE = 9966;
        public const uint WPF_MESSAGE_CALLBACK_PANEL_CHECK_NOTIFICATION = 9969;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_STATE_CHANGE = 9971;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_BUT_CLICK = 9973;
        public const uint WPF_MESSAGE_CALLBACK_SET_CONTEXT_VIEW = 9978;
        public const uint WPF_MESSAGE_CALLBACK_UNDO_EXECUTE = 12002;
        public const uint WPF_MESSAGE_CALLBACK_SORTCOLUMN = 12017;
        public const uint WPF_MESSAGE_CALLBACK_SORTASCENGDING = 12019;
        public const uint WPF_MESSAGE_CALLBACK_SETMENUVIEW = 12036;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_PRV_SELECTED_CHANGE = 12039;
        public const uint WPF_MESSAGE_TREENODE_SELECTED = 12042;
        public const uint WPF_MESSAGE_CALLBACK_MANAGE_FILE = 12043;
        public const uint WPF_MESSAGE_REPLACE_FILES = 12045;
        public const uint WPF_MESSAGE_SHOW_SHAREDLINK_UPLOAD = 12050;
        public const uint WPF_MESSAGE_CALLBACK_HIDE = 12052;
        public const uint WPF_MESSAGE_PANE_FILEPANE_LOADCOMPLETE = 12082;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_LOADCOMPLETE = 12083;
        public const uint WPF_MESSAGE_USER_NAME = 12087;
        public const uint WPF_MESSAGE_CALLBACK_SET_SCROLLBAR_SHOWORHIDE_WINDOW = 12089;
        public const uint WPF_MESSAGE_CALLBACK_VALIDATE_WINZIPVERSION = 12091;
        public const uint WPF_MESSAGE_IGNORE_PREVIEW_CHANGES = 12093;
        public const uint WPF_MESSAGE_CALLBACK_ACTION_PANE_INIT = 12094;
        public const uint WPF_MESSAGE_GET_SAVE_PREVIEW_CHANGES = 12095;
        public const uint WPF_MESSAGE_CALLBACK_PREPARE_PREVIEW_FULL_DATA = 12096;
        public const uint WPF_MESSAGE_CALLBACK_SET_PREVIEW_STATE = 12098;
        public const uint WPF_MESSAGE_CALLBACK_ZIP_AND_SHARE = 12100;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHODS_ENABLE = 12101;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHOD_EMAIL = 12102;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHOD_IM = 12103;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHOD_SM = 12104;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHOD_TOCLIPBOARD = 12105;
        public const uint WPF_MESSAGE_CALLBACK_SHARE_METHOD_CI = 12106;
        public const uint WPF_MESSAGE_CALLBACK_CANSHARECPANDSLIDE = 12107;
        public const uint WPF_MESSAGE_CALLBACK_CLOSE_ZIPFILE = 12108;
        public const uint WPF_MESSAGE_ACTIONCANCEL_MOVE_COPY_TO_ZIP = 12109;
        public const uint WPF_MESSAGE_CALLBACK_EXPONPANDPREWIEW = 12110;
        public const uint WPF_MESSAGE_CALLBACK_ACTIONPANE_LOADALREADY = 12114;
        public const uint WPF_MESSAGE_SET_AP_VIEW = 12115;
        public const uint WPF_MESSAGE_CALLBACK_ISSHELLMODE = 12122;
        public const uint WPF_MESSAGE_WCOPTIONS = 12125;
        public const uint WPF_MESSAGE_SHOW_UNZIPTOFOLDER = 12140;
        public const uint WPF_MESSAGE_SET_MANAGE_FILES_OPTIONS = 12142;
        public const uint WPF_MESSAGE_CALLBACK_SLIDESHOW = 12144;
        public const uint WPF_MESSAGE_COLUMNCHOOSER = 12146;
        public const uint WPF_MESSAGE_UPDATE_PSH_SECH_OPT_STATE = 12151;
        public const uint WPF_MESSAGE_CALLBACK_CREATEJOBENABLED = 13109;
        public const uint WPF_MESSAGE_SET_CURRENT_FOLDER_STATUS = 13110;
        public const uint WPF_MESSAGE_SET_ALL_SUBFOLDERS_STATUS = 13111;
    }

    /// <summary>
    /// Reply value that OnOptionButtonClick and OnCreateDownloadList treat as success; the other
    /// boolean checks compare against literal 1 or 0 instead.
    /// </summary>
    private static class WpfMsgResultDefs
    {
        public const int MRESULT_OK = 1;
    }

    /// <summary>
    /// Storage-place IDs that OnFilePaneTransform accepts; an spid not listed here is dropped
    /// without sending anything.
    /// </summary>
    private static class WpfSPId
    {
        public const int SPID_FILE_QUAVOTOR = 42;
        public const int SPID_LOCAL_RECYCLE_BIN = 3;
        public const int SPID_HARDDRIVE = 50;
        public const int SPID_LOCAL = 5;
        public const int SPID_COMPUTER = 51;
        public const int SPID_LOCAL_OTHER = 65;
    }

    /// <summary>
    /// Target window for every message; a constructor sets it once and nothing reassigns it, so an
    /// instance stays bound to one window for its whole life.
    /// </summary>
    private unsafe IntPtr parent_;

    unsafe public WpfCallbackV240(IntPtr parent)
    {
        this.parent_ = parent;
    }

    /// <summary>
    /// Converts the native window pointer to IntPtr and delegates, so both constructors store the
    /// handle the same way.
    /// </summary>
    unsafe public WpfCallbackV240(HWND__* parent) : this(new IntPtr(parent))
    {
    }

    public virtual unsafe void OnFilePaneMaximizeButton(bool expand)
    {
        // Booleans are turned into 1 or 0 for lParam; the same conversion recurs in the methods
        // below.
        int expand_arg = (expand ? 1 : 0);
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_FILEPANE_EXPAND, expand_arg);
    }

    public virtual unsafe void OnFilePaneHideButton()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_HIDE, 0);
    }

    public virtual unsafe void OnFilePaneDivideWidth(bool divide)
    {
        int divide_arg = (divide ? 1 : 0);
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_FILEPANE_DIVIDE, divide_arg);
    }

    public virtual unsafe void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        // The count goes through as lParam unchanged, including zero.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_FILEPANE_SELECTION_CHANGE, selectedItemsCount);
    }

    public virtual unsafe void OnActionButtonStateChange(CloudStoragePicker.V240.WPFUI.ActionPaneButtonID id, bool state)
    {
        int state_arg = (state ? 1 : 0);
        // Button ID in the high 16 bits, state in the low 16. For example, id 3 with state true
        // gives (3 << 16) | 1 = 0x30001 = 196609. Casting id to ushort keeps only its low 16 bits.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_STATE_CHANGE, ((uint)((ushort)id << 16) | (uint)(ushort)state_arg));
    }

    public virtual unsafe void PreviewHandlerPath(CloudStoragePicker.V240.WPFUI.PreviewData previewData)
    {
        // A non-null previewData is marshaled into unmanaged memory, and the receiver gets a
        // pointer to it in lParam.
        if (previewData != null)
        {
            // Marshal.SizeOf gives the unmanaged layout size and throws if the runtime type has no
            // marshalable layout.
            int size = Marshal.SizeOf(previewData);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            // false means no old contents are cleaned up first, which fits because the block has
            // just been allocated and holds nothing.
            Marshal.StructureToPtr(previewData, ptr, false);
            // The block is only valid until the next lines free it, so the receiver must finish
            // reading it inside this send.
            Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_PREVIEW_SET_DATA, (long)ptr.ToPointer());
            // Releases any unmanaged sub-allocations that StructureToPtr made for fields. This has
            // to run before FreeHGlobal, because it reads the block.
            Marshal.DestroyStructure(ptr, previewData.GetType());
            Marshal.FreeHGlobal(ptr);
        }
        else
        {
            // A null previewData is still reported, with lParam 0, so the receiver can tell "no
            // preview data" apart from a real pointer.
            Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_PREVIEW_SET_DATA, 0);
        }
    }

    public virtual unsafe void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_PREPARE_PREVIEW_FULL_DATA, 0);
    }

    public virtual unsafe void OnSavePreviewChanges(PreviewSaveData saveData)
    {
        // Unlike PreviewHandlerPath, a null saveData sends no message at all. Otherwise the block
        // follows the same allocate, send, destroy, free order.
        if (saveData != null)
        {
            int size = Marshal.SizeOf(saveData);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(saveData, ptr, false);
            Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_GET_SAVE_PREVIEW_CHANGES, (long)ptr.ToPointer());
            Marshal.DestroyStructure(ptr, saveData.GetType());
            Marshal.FreeHGlobal(ptr);
        }
    }

    public virtual unsafe void OnIgnorePreviewChanges()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_IGNORE_PREVIEW_CHANGES, 0);
    }

    public virtual unsafe void OnActionPaneOpen()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTION_PANE_INIT, 0);
    }

    public virtual unsafe void OnActionButtonClick(CloudStoragePicker.V240.WPFUI.ActionPaneButtonID id)
    {
        // Only the high word carries the button ID and the low word is zero. For example, id 2
        // gives 0x20000 = 131072. The reply is ignored here, while OnOptionButtonClick sends the
        // identical value and reads it.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_BUT_CLICK, (uint)((ushort)id << 16));
    }

    public virtual unsafe bool OnOptionButtonClick(CloudStoragePicker.V240.WPFUI.ActionPaneButtonID id)
    {
        // Same event ID and lParam as OnActionButtonClick; the only difference is that the reply
        // is checked.
        long result = Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_BUT_CLICK, (uint)((ushort)id << 16));
        // True only when the reply equals MRESULT_OK (1); 0 and any other value give false.
        return (result == (int)WpfMsgResultDefs.MRESULT_OK ? true : false);
    }

    public virtual unsafe void OnActionEncryptionMethodChange(CloudStoragePicker.V240.WPFUI.ActionPaneButtonID id, int state)
    {
        // Shares the button-click event ID, but the low word carries state. state is cut to 16
        // bits, so -1 becomes 0xFFFF and 65537 becomes 1.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_BUT_CLICK, ((uint)((ushort)id << 16) | (uint)(ushort)state));
    }

    public virtual unsafe int OnActionEncryptionMethodEnable()
    {
        // Returns the raw reply, narrowed from long to int, with no mapping to true or false.
        return (int)Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_ENABLE_ENCRYPTION_METHOD, 0);
    }

    public virtual unsafe void OnPaneTabStops(int wparam, int lparam)
    {
        // Both values come straight from the caller, so wParam here need not be an ID from
        // WpfMessageId. The casts to uint turn a negative int such as -1 into 4294967295 before it
        // is widened.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (uint)wparam, (uint)lparam);
    }

    public virtual unsafe void OnPaneGetOrientation()
    {
        // The reply is discarded and the method returns nothing, so any orientation the receiver
        // works out does not come back through this call.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_GET_ORIENTATION, 0);
    }

    public virtual unsafe bool OnCreateDownloadList()
    {
        // The receiver's reply decides the result; it is true only for exactly 1.
        long result = Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_CREATE_DOWNLOAD_LIST, 0);
        return (result == (int)WpfMsgResultDefs.MRESULT_OK ? true : false);
    }

    public virtual unsafe void OnPaneUpdateRibbonCloudStates()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_UPDATE_CLOUD_STATE, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonSMStates()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_UPDATE_SM_STATE, 0);
    }

    public virtual unsafe void OnPaneUpdateRibbonIMStates()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_UPDATE_IM_STATE, 0);
    }

    public virtual unsafe void OnSetContextView(bool isExpand, bool disableManageFilePanel)
    {
        int expand = (isExpand ? 1 : 0);
        int isDisable = (disableManageFilePanel ? 1 : 0);
        // Disable flag in the high word, expand flag in the low word. For example, isExpand true
        // with disableManageFilePanel true gives (1 << 16) | 1 = 65537, and expand alone gives 1.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SET_CONTEXT_VIEW, (uint)(isDisable << 16 | expand));
    }

    public virtual unsafe bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // True only when the reply is exactly 1; any other nonzero reply gives false.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_PANEL_CHECK_NOTIFICATION, (uint)lparam) == 1? true : false);
    }

    public virtual unsafe void OnActionLockQuavoTor(bool isLock)
    {
        int isLocked = (isLock ? 1 : 0);
        // The lock flag is sent as 1 or 0 in lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_LOCK_QUAVOTOR_FILE, isLocked);
    }

    public virtual unsafe void OnActionGetNoftification()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_GET_NOTIFICATION, 0);
    }

    public virtual unsafe void OnActionPaneHideButton()
    {
        // The action-pane hide button is reported under the CLOSE_ZIPFILE ID, not CALLBACK_HIDE,
        // which OnFilePaneHideButton uses.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_CLOSE_ZIPFILE, 0);
    }

    public virtual unsafe void OnUndoExecute(bool canUndo)
    {
        int canUndoInt = (canUndo ? 1 : 0);
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_UNDO_EXECUTE, canUndoInt);
    }

    public virtual unsafe void OnActionPreviewButton(bool expand)
    {
        int isExpand = (expand ? 1 : 0);
        // Reported under SET_PREVIEW_STATE, while OnExpandPreviewButton below uses a different
        // event ID for the same kind of flag.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SET_PREVIEW_STATE, isExpand);
    }

    public virtual unsafe void OnExpandPreviewButton(bool expand)
    {
        int isExpand = (expand ? 1 : 0);
        // Reported under the EXPONPANDPREWIEW event ID, with the expand flag as 1 or 0.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_EXPONPANDPREWIEW, isExpand);
    }

    public virtual unsafe void OnFilePaneSortColumnExecute(int sortColumn)
    {
        // The column value is passed through unchanged, with no range check on this side.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SORTCOLUMN, sortColumn);
    }

    public virtual unsafe void OnFilePaneSetViewExecute(int viewProperty)
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SETMENUVIEW, viewProperty);
    }

    public virtual unsafe void OnFilePaneSortAscendingExecute()
    {
        // Ascending and descending share one event ID. lParam 1 selects ascending here, and 0
        // selects descending in the next method.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SORTASCENGDING, 1);
    }

    public virtual unsafe void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SORTASCENGDING, 0);
    }

    public virtual unsafe void OnFilePaneTransform(int spid)
    {
        // Only the six WpfSPId values get through; any other spid makes the method return
        // silently.
        if (spid == WpfSPId.SPID_FILE_QUAVOTOR || spid == WpfSPId.SPID_LOCAL_RECYCLE_BIN ||
            spid == WpfSPId.SPID_HARDDRIVE || spid == WpfSPId.SPID_LOCAL || spid == WpfSPId.SPID_COMPUTER ||
            spid == WpfSPId.SPID_LOCAL_OTHER)
        {
            // Unlike the other methods, the argument is packed into the high word of wParam
            // itself, and lParam is 0. For example, spid 5 gives (5 << 16) | 12042 = 327680 +
            // 12042 = 339722.
            Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)((spid << 16) | WpfMessageId.WPF_MESSAGE_TREENODE_SELECTED), 0);
        }
    }

    public virtual unsafe bool ValidateQuavoTorVersionForPreview()
    {
        // True only when the reply is exactly 1.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_VALIDATE_WINZIPVERSION, 0) == 1? true : false);
    }

    public virtual unsafe void SetScrollbarShowOrHidden(bool isShow)
    {
        // Visibility is sent as 1 or 0 in lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SET_SCROLLBAR_SHOWORHIDE_WINDOW, (uint)(isShow ? 1 : 0));
    }

    public virtual unsafe void OnActionPanePreviewSelectChange(int next)
    {
        // Uses PostMessageW instead of SendMessageW, and its result is not read. Only a plain
        // integer goes this way, never a pointer to memory that is freed after the call.
        Module1.PostMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_PRV_SELECTED_CHANGE, next);
    }

    public virtual unsafe void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_MANAGE_FILE, 0);
    }

    public virtual unsafe void OnZipAndShareExecute()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ZIP_AND_SHARE, 0);
    }

    public virtual unsafe void OnCreateAQuavoTorJobExecute()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_CREATEJOBENABLED, 0);
    }

    public virtual unsafe int CheckShareCloudLinkMethods()
    {
        // Returns the raw reply as an int, leaving the receiver's encoding for the caller to
        // interpret.
        return (int)Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHODS_ENABLE, 0);
    }

    public virtual unsafe bool CheckShareWindowsCharmsSupport()
    {
        // True when the reply is 0 and false for any nonzero reply, the reverse of the checks that
        // compare against 1.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_CANSHARECPANDSLIDE, 0) == 0 ? true : false);
    }

    public virtual unsafe void ShareCloudLinkToEmail()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHOD_EMAIL, 0);
    }

    public virtual unsafe void ShareCloudLinkToIM()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHOD_IM, 0);
    }

    public virtual unsafe void ShareCloudLinkToSM()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHOD_SM, 0);
    }

    public virtual unsafe void ShareCloudLinkToWC()
    {
        // The WC share target is reported under the SHARE_METHOD_CI event ID.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHOD_CI, 0);
    }

    public virtual unsafe void ShareCloudLinkToClipboard()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SHARE_METHOD_TOCLIPBOARD, 0);
    }

    public virtual unsafe bool IsScheduleDeletionSupport()
    {
        // Answers by sending the ISSHELLMODE event; a reply of 0 gives true.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ISSHELLMODE, 0) == 0? true : false);
    }

    public virtual unsafe void OnAccountChanges()
    {
        // Account changes are reported under the USER_NAME event ID with lParam 0, so no name
        // travels with the message.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_USER_NAME, 0);
    }

    public virtual unsafe void ReplaceFilesWithZippedFiles(bool isReplaceZipsWithFileContent)
    {
        int isReplace = (isReplaceZipsWithFileContent ? 1 : 0);
        // The replace choice is sent as 1 or 0 in lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_REPLACE_FILES, isReplace);
    }

    public virtual unsafe bool ShowSharedFilesDialog()
    {
        // True when the reply is 0.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SHOW_SHAREDLINK_UPLOAD, 0) == 0 ? true : false);
    }

    public virtual unsafe void SetZipPaneUnzipToFolder(bool isShowUnzipToFolder)
    {
        int isShow = (isShowUnzipToFolder ? 1 : 0);
        // The flag is sent as 1 or 0, cast to uint for lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SHOW_UNZIPTOFOLDER, (uint)isShow);
    }

    public virtual unsafe void FilePaneLoadComplete()
    {
        // Posted rather than sent, like ActionPaneLoadComplete below; the result is not read.
        Module1.PostMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_PANE_FILEPANE_LOADCOMPLETE, 0);
    }

    public virtual unsafe void ActionPaneLoadComplete()
    {
        // Posted rather than sent; the result is not read.
        Module1.PostMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_LOADCOMPLETE, 0);
    }

    public virtual unsafe void ActionPaneLoadAlready(bool isLoadAlready)
    {
        int isLoad = (isLoadAlready ? 1 : 0);
        // Unlike the two load-complete notifications, this one goes through SendMessageW, with the
        // flag as 1 or 0.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_ACTIONPANE_LOADALREADY, isLoad);
    }

    public virtual unsafe void SetActionPanePreviewFileVisible()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SET_AP_VIEW, 0);
    }

    public virtual unsafe void SetManageFilesOptions(int opts)
    {
        // Options are passed through unchanged as lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SET_MANAGE_FILES_OPTIONS, opts);
    }

    public virtual unsafe bool IsMoveCopyToZipFileCanceled()
    {
        // True when the reply is 0 and false for any nonzero reply.
        return (Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_ACTIONCANCEL_MOVE_COPY_TO_ZIP, 0) == 0 ? true : false);
    }

    public virtual unsafe void OnSlideshowButtonPressed()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_CALLBACK_SLIDESHOW, 0);
    }

    public virtual unsafe void SetDeletionScheduleFlag(int flag)
    {
        // The flag goes out under the WCOPTIONS event ID, unchanged.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_WCOPTIONS, flag);
    }

    public virtual unsafe void OnFilePaneSetColumnsExecute()
    {
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_COLUMNCHOOSER, 0);
    }

    public virtual unsafe void SetSearhOptions(SearchMsgData searchMsgData)
    {
        // As with OnSavePreviewChanges, a null searchMsgData sends nothing.
        if (searchMsgData != null)
        {
            int size = Marshal.SizeOf(searchMsgData);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(searchMsgData, ptr, false);
            // The pointer is valid only during this send, because DestroyStructure and FreeHGlobal
            // follow straight after.
            Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_UPDATE_PSH_SECH_OPT_STATE, (long)ptr.ToPointer());
            Marshal.DestroyStructure(ptr, searchMsgData.GetType());
            Marshal.FreeHGlobal(ptr);
        }
    }

    public virtual unsafe void SetCurrentFolderStatus(bool fEnabled)
    {
        // The enabled flag is sent as 1 or 0, cast to uint for lParam.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SET_CURRENT_FOLDER_STATUS, (uint)(fEnabled ? 1 : 0));
    }

    public virtual unsafe void SetAllSubfoldersStatus(bool fEnabled)
    {
        // Same encoding as SetCurrentFolderStatus, under its own event ID.
        Module1.SendMessageW(this.parent_, (uint)WpfMessageId.WPF_MESSAGE_BASE, (ulong)WpfMessageId.WPF_MESSAGE_SET_ALL_SUBFOLDERS_STATUS, (uint)(fEnabled ? 1 : 0));
    }
}
