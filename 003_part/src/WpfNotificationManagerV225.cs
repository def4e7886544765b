/*
 * Manages native notification service provider addresses, split into a social-media list and an IM
 * list, and reports share outcomes to a parent window. To walk one list, call
 * CatchSocialMediaProviders or CatchIMProviders, then EnumProvidersReset, then EnumProvider until
 * it returns false; _catchNotificationType and _selectedIndex remember the position between calls.
 * SetupShareErrorInfo and ShareSucess read that position to build WM_COMMAND messages for _parent.
 * Dispose clears both lists and zeroes the counts, so IsEnable returns false after it.
 */
using System;
using System.Collections.Generic;

using Microsoft.VisualC;

using EldaRex;

using CloudStoragePicker.V225.WPFUI;

internal unsafe partial class WpfNotificationManagerV225 : IWpfNotificationManager, IDisposable
{
    HWND__* _parent;

    /// <summary>
    /// Enumeration and lookup stop at these counts, not at the lists' Count; ReleaseProviders sets
    /// both back to zero.
    /// </summary>
    int _numberOfSMProvider;
    int _numberOfIMProvider;
    readonly List<long> _SMProviders;
    readonly List<long> _IMProviders;

    //change while enumeration
    NotificationProviderType _catchNotificationType;
    int _selectedIndex;
    int _savedSelectedIndex;

    bool _needshareurl;
    bool _skipSmartShare;

    string _singlefiletempfolder;
    string _singlefilefullpath;
    string _filename;
    string _uri;
    string _message;

    HINSTANCE__* _hinstAddrBook;
    void* _wzAddrBook;

    bool NeedSmartShare()
    {
        return !_skipSmartShare && IsSupportSmartShare();
    }

    public WpfNotificationManagerV225(HWND__* parent, IWzNotificationSvcProvider** pisp, uint pNum)
    {
        _parent = parent;
        _numberOfSMProvider = 0;
        _numberOfIMProvider = 0;

        _SMProviders = new List<long>();
        _IMProviders = new List<long>();

        _skipSmartShare = false;

        _hinstAddrBook = null;
        _wzAddrBook = null;

        _getIMContactsList = null;
        _iMIsAuthorizedApi = null;
        _iMIsAccountValidApi = null;
        _iMLoginApi = null;

        IntPtr i = new IntPtr(pisp);
        SetProviders(i, (int)pNum);
    }

    void ReleaseProviders()
    {
        _SMProviders.Clear();
        _IMProviders.Clear();
        _numberOfSMProvider = 0;
        _numberOfIMProvider = 0;

        _getIMContactsList = null;
        _iMIsAuthorizedApi = null;
        _iMIsAccountValidApi = null;
        _iMLoginApi = null;
    }


    public virtual bool IsEnable()
    {
        // True when any count is positive: 0 social-media and 4 IM gives true, 0 and 0 gives
        // false.
        return !(_numberOfSMProvider <= 0 && _numberOfIMProvider <= 0);
    }


    public virtual bool CatchSocialMediaProviders()
    {
        _catchNotificationType = NotificationProviderType.NotificationProviderType_SocialMedia;
        return (_numberOfSMProvider > 0);
    }


    public virtual bool CatchIMProviders()
    {
        _catchNotificationType = NotificationProviderType.NotificationProviderType_IM;
        return (_numberOfIMProvider > 0);
    }


    /// <summary>
    /// With the index at -1 the first EnumProvider call selects index 0; picking a list leaves the
    /// index as it was, so reset after the Catch call.
    /// </summary>
    public virtual bool EnumProvidersReset()
    {
        _selectedIndex = -1;
        _savedSelectedIndex = -1;
        return true;
    }


    /// <summary>
    /// Increments and then compares: with 2 providers the calls return true (0), true (1), then
    /// false (2) and false on any later call. Any other list type value returns false without
    /// changing the index.
    /// </summary>
    public virtual bool EnumProvider()
    {
        switch (_catchNotificationType)
        {
            case NotificationProviderType.NotificationProviderType_SocialMedia:
                ++_selectedIndex;
                return (_selectedIndex < _numberOfSMProvider);


            case NotificationProviderType.NotificationProviderType_IM:
                ++_selectedIndex;
                return (_selectedIndex < _numberOfIMProvider);


            default:
                return false;
        };
    }


    public virtual void SetupShareErrorInfo()
    {
        // p is null whenever the index is outside the chosen list, for instance before the first
        // EnumProvider call or after it returned false.
        IWzNotificationSvcProvider* p = GetSelectedproviderFromList(_selectedIndex);

        Win32.SendMessageW(
             (IntPtr)_parent /* _wzWin*/,
             Win32.WM_COMMAND, // WM_COMMAND
             (UIntPtr)LocStrings.X_LOC_TEXT___STR___USER_ACTION_ERROR,    //x_loc_text___str___user_action_error
             (IntPtr)p /* WzNotificationSvcProvider* */);
    }

    public virtual void ShareSucess()
    {
        // The provider type goes in the high word of wParam and the success string id in the low
        // word; a type value of 2 gives 0x20000 | 9963 = 141035. Only 16 bits of the type survive
        // the ushort cast.
        Win32.SendMessageW(
            (IntPtr)_parent /* _wzWin*/,
            Win32.WM_COMMAND, // WM_COMMAND
            (UIntPtr)((uint)((ushort)_catchNotificationType << 16) | LocStrings.X_LOC_TEXT___STR___OPERATION_SUCCEED),      //x_loc_text___str___operation_succeed
            IntPtr.Zero);
    }

    /* temp folder */
    public virtual string GetTempFolderPath()
    {
        return _singlefiletempfolder;
    }


    /* address book */
    public virtual void SetWzAddrBook(IntPtr wzAddrBook)
    {
        // The first non-null pointer is kept and later calls are ignored; a zero pointer leaves
        // the field null so it can still be set later.
        if (_wzAddrBook == null)
        {
            _wzAddrBook = wzAddrBook.ToPointer();
        }
    }

    /// <summary>
    /// Returns null for a negative index, an index at or past the chosen count, or an unknown list
    /// type.
    /// </summary>
    IWzNotificationSvcProvider* GetSelectedproviderFromList(int index)
    {
        switch (_catchNotificationType)
        {
            case NotificationProviderType.NotificationProviderType_SocialMedia:
                return (index > -1 && index < _numberOfSMProvider) ? (IWzNotificationSvcProvider*)_SMProviders[index] : null;


            case NotificationProviderType.NotificationProviderType_IM:
                return (index > -1 && index < _numberOfIMProvider) ? (IWzNotificationSvcProvider*)_IMProviders[index] : null;


            default:
                return null;
        };
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseProviders();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

};
