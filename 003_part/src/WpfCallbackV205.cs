/*
 * Implements IWpfCallback from CloudStoragePicker.V205.WPFUI by sending message 273 (WM_COMMAND)
 * to the parent window handle stored at construction. The command ID goes in wParam and the
 * argument in lParam, sometimes as two 16-bit halves. Preview structures are copied into an
 * unmanaged buffer that lives only for the duration of one SendMessageW call. Several commands
 * share ID 9973 and differ only in how the low word is filled. Only parent_ is shared, and it is
 * set once.
 */
using System;
using System.Runtime.InteropServices;
using CloudStoragePicker.V205.WPFUI;

class WpfCallbackV205 : IWpfCallback
{
    /// <summary>
    /// Handle that every message targets. It is stored as given, and this class never owns or
    /// releases the window.
    /// </summary>
    unsafe private HWND__ *parent_;

    unsafe public WpfCallbackV205(HWND__* parent)
    {
        this.parent_ = parent;
    }

    unsafe public virtual void OnFilePaneMaximizeButton(bool expand)
    {
        Module1.SendMessageW(parent_, 273, 9942, expand ? 1 : 0);
    }

    unsafe public virtual void OnFilePaneDivideWidth(bool divide)
    {
        Module1.SendMessageW(parent_, 273, 9946, divide ? 1 : 0);
    }

    unsafe public virtual void OnFilePaneSelectionChanged(int selectedItemsCount)
    {
        Module1.SendMessageW(parent_, 273, 9954, selectedItemsCount);
    }

    unsafe public virtual void OnActionButtonStateChange(ActionPaneButtonID id, bool state)
    {
        // The button ID goes in the high word and state in the low word. For example, id 3 with
        // true gives lParam 196609.
        Module1.SendMessageW(parent_, 273, 9971, ((uint)(ushort)id << 16) | (ushort)(state == true ? 1 : 0));
    }

    unsafe public virtual void PreviewHandlerPath(PreviewData previewData)
    {
        // A null previewData still sends the command, with lParam 0.
        if (null == previewData)
        {
            Module1.SendMessageW(parent_, 273, 9896, 0);
            return;
        }

        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(previewData));
        Marshal.StructureToPtr(previewData, ptr, false);
        // The buffer pointer is valid only until the free below, so the parent must copy the data
        // during handling.
        Module1.SendMessageW(parent_, 273, 9896, (long)ptr.ToPointer());
        Marshal.DestroyStructure(ptr, previewData.GetType());
        Marshal.FreeHGlobal(ptr);
    }

    unsafe public virtual void OnPreparePreviewFullData()
    {
        Module1.SendMessageW(parent_, 273, 12096, 0);
    }

    unsafe public virtual void OnSavePreviewChanges(PreviewSaveData saveData)
    {
        // A null saveData means no message is sent.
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
        Module1.SendMessageW(parent_, 273, 9973, ((uint)(ushort)id) << 16);
    }

    unsafe public virtual bool OnOptionButtonClick(ActionPaneButtonID id)
    {
        // Sends the ID alone in the high word with the low word 0. Returns true only on a result
        // of exactly 1.
        return Module1.SendMessageW(parent_, 273, 9973, ((uint)(ushort)id << 16)) == 1;
    }

    unsafe public virtual void OnActionEncryptionMethodChange(ActionPaneButtonID id, int state)
    {
        // Shares 9973 with the button-click methods. state is cut to 16 bits, so for example -1
        // becomes 65535 in the low word.
        Module1.SendMessageW(parent_, 273, 9973, ((uint)(ushort)id << 16) | (ushort)state);
    }

    unsafe public virtual int OnActionEncryptionMethodEnable()
    {
        // The result is narrowed to int.
        return (int)Module1.SendMessageW(parent_, 273, 9938, 0);
    }

    unsafe public virtual void OnPaneTabStops(int wparam, int lparam)
    {
        // wparam becomes the command ID directly, so the caller decides which command is sent.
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

    unsafe public virtual void OnSetContextView(bool isExpand, bool disableManageFilePanel)
    {
        // disableManageFilePanel becomes bit 16 and isExpand bit 0. For example, true and true
        // give 65537.
        Module1.SendMessageW(parent_, 273, 9978, (((uint)(disableManageFilePanel == true ? 1 : 0)) << 16) | (uint)(isExpand == true ? 1 : 0));
    }

    unsafe public virtual bool OnPaneCheckNotificationRestrictions(int lparam)
    {
        // Only a result of exactly 1 counts as true.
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

    unsafe public virtual void OnUndoExecute(bool canUndo)
    {
        // The ushort cast leaves the 0 or 1 value unchanged.
        Module1.SendMessageW(parent_, 273, 12002, (ushort)(canUndo == true ? 1 : 0));
    }

    unsafe public virtual void OnActionPreviewButton(bool expand)
    {
        Module1.SendMessageW(parent_, 273, 12098, (ushort)(expand == true ? 1 : 0));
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
        Module1.SendMessageW(parent_, 273, 12019, 1);
    }

    unsafe public virtual void OnFilePaneSortyDescendingExecute()
    {
        Module1.SendMessageW(parent_, 273, 12019, 0);
    }

    unsafe public virtual void OnFilePaneTransform(int spid)
    {
        // Only spid 42 and 3 produce a message, and every other value is dropped.
        switch (spid)
        {
            case 42:
            case 3:
                // spid goes in the high word of wParam above 12042, so spid 3 gives 3 * 65536 +
                // 12042 = 208650.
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

    unsafe public virtual void OnActionPanePreviewSelectChange(bool next)
    {
        // Posted without waiting. The bool becomes lParam 1 or 0.
        Module1.PostMessageW(parent_, 273, 12039, (ushort)(next == true ? 1 : 0));
    }

    unsafe public virtual void OnFilePaneMoreFMOptions()
    {
        Module1.SendMessageW(parent_, 273, 12043, 0);
    }

    unsafe public virtual void OnZipAndShareExecute()
    {
        Module1.SendMessageW(parent_, 273, 12100, 0);
    }
}
