/*
 * Each manager's SetProviders hands the host's provider array to Module1.SplitProviders, which
 * clears its social media and IM lists and refills them by the kind each provider's first vtable
 * entry answers. The manager then caches both counts. IsSupportSmartShare tests only the address
 * book field. The 2.30 and 2.40 managers add their pane interfaces on top of 2.25 and 2.30, while
 * 2.50 derives from WpfNotificationManager. Their constructors pass parent, providers and count
 * through unchanged.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The halves of the share-provider managers that file the host's providers, and the managers of the
/// later pane generations, each built on its nearest older one.
/// </summary>
internal unsafe partial class WpfNotificationManager
{
    void* _getIMContactsList;
    void* _iMIsAuthorizedApi;
    void* _iMIsAccountValidApi;
    void* _iMLoginApi;

    void SetProviders(IntPtr pisp, int num)
    {
        // A null pisp or a num of 0 leaves both lists empty, so both counts become 0. A provider
        // answering a kind other than 1 or 2 lands in neither list.
        Module1.SplitProviders(pisp, num, _SMProviders, _IMProviders);
        // The counts must be taken after the split: providers answering 1, 2, 1 give 2 here and 1
        // on the next line.
        _numberOfSMProvider = _SMProviders.Count;
        _numberOfIMProvider = _IMProviders.Count;
    }

    /// <summary>
    /// Smart share suggests contacts, so it needs the host's address book.
    /// </summary>
    bool IsSupportSmartShare()
    {
        return _wzAddrBook != null;
    }
}

internal unsafe partial class WpfNotificationManagerV215
{
    void* _getIMContactsList;
    void* _iMIsAuthorizedApi;
    void* _iMIsAccountValidApi;
    void* _iMLoginApi;

    void SetProviders(IntPtr pisp, int num)
    {
        // Calling this again replaces rather than appends, since the split clears both lists
        // first.
        Module1.SplitProviders(pisp, num, _SMProviders, _IMProviders);
        _numberOfSMProvider = _SMProviders.Count;
        _numberOfIMProvider = _IMProviders.Count;
    }

    bool IsSupportSmartShare()
    {
        return _wzAddrBook != null;
    }
}

internal unsafe partial class WpfNotificationManagerV220
{
    void* _getIMContactsList;
    void* _iMIsAuthorizedApi;
    void* _iMIsAccountValidApi;
    void* _iMLoginApi;

    void SetProviders(IntPtr pisp, int num)
    {
        Module1.SplitProviders(pisp, num, _SMProviders, _IMProviders);
        _numberOfSMProvider = _SMProviders.Count;
        _numberOfIMProvider = _IMProviders.Count;
    }

    bool IsSupportSmartShare()
    {
        return _wzAddrBook != null;
    }
}

internal unsafe partial class WpfNotificationManagerV225
{
    void* _getIMContactsList;
    void* _iMIsAuthorizedApi;
    void* _iMIsAccountValidApi;
    void* _iMLoginApi;

    void SetProviders(IntPtr pisp, int num)
    {
        Module1.SplitProviders(pisp, num, _SMProviders, _IMProviders);
        _numberOfSMProvider = _SMProviders.Count;
        _numberOfIMProvider = _IMProviders.Count;
    }

    bool IsSupportSmartShare()
    {
        return _wzAddrBook != null;
    }
}

unsafe internal partial class WpfNotificationManagerV205
{
    void SetProviders(IntPtr pisp, int num)
    {
        Module1.SplitProviders(pisp, num, _SMProviders, _IMProviders);
        _numberOfSMProvider = _SMProviders.Count;
        _numberOfIMProvider = _IMProviders.Count;
    }
}

internal unsafe class WpfNotificationManagerV230 : WpfNotificationManagerV225, CloudStoragePicker.V230.WPFUI.IWpfNotificationManager
{
    public WpfNotificationManagerV230(HWND__* parent, EldaRex.IWzNotificationSvcProvider** pisp, uint pNum) : base(parent, pisp, pNum)
    {
    }
}

internal unsafe class WpfNotificationManagerV240 : WpfNotificationManagerV230, CloudStoragePicker.V240.WPFUI.IWpfNotificationManager
{
    public WpfNotificationManagerV240(HWND__* parent, EldaRex.IWzNotificationSvcProvider** pisp, uint pNum) : base(parent, pisp, pNum)
    {
    }
}

/// <summary>
/// The base here is WpfNotificationManager, so this manager uses that class's SetProviders and
/// IsSupportSmartShare, not those of 2.40.
/// </summary>
internal unsafe class WpfNotificationManagerV250 : WpfNotificationManager, CloudStoragePickerPaneUI.V250.WPFUI.IWpfNotificationManager
{
    public WpfNotificationManagerV250(HWND__* parent, EldaRex.IWzNotificationSvcProvider** pisp, uint pNum) : base(parent, pisp, pNum)
    {
    }
}

/// <summary>
/// The 2.50 pane raises the events of the current pane, so its callback is the current one.
/// </summary>
internal unsafe class WpfCallbackV250 : WpfCallback, CloudStoragePickerPaneUI.V250.WPFUI.IWpfCallback
{
    /// <summary>
    /// The callback needs only the parent window and takes no provider list.
    /// </summary>
    public WpfCallbackV250(HWND__* parent) : base(parent)
    {
    }
}
