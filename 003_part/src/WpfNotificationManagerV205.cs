/*
 * Keeps a parent window's notification service providers in two lists, social-media and
 * instant-messaging, and reports sharing events to that window as WM_COMMAND messages. The
 * constructor passes the provider pointer array and its count to SetProviders. A caller chooses a
 * category with a Catch method, then walks it with EnumProvidersReset and EnumProvider, which
 * share _selectedIndex. SetupShareErrorInfo then sends the provider at that index.
 */
using System;
using System.Collections.Generic;
using CloudStoragePicker.V205.WPFUI;
using EldaRex;
unsafe internal partial class WpfNotificationManagerV205 : IWpfNotificationManager
{
    /// <summary>
    /// Command IDs sent to the parent in the low word of WM_COMMAND's wParam.
    /// </summary>
    const ulong wmCloudPickShareProvider = 9962;
    const ulong wmCloudNotificationSuccess = 9963;

    unsafe HWND__* _parent;
    int _numberOfSMProvider;
    int _numberOfIMProvider;
    /// <summary>
    /// Provider pointers are held as long values; read them only below the matching count field.
    /// </summary>
    readonly List<long> _SMProviders = new List<long>();
    readonly List<long> _IMProviders = new List<long>();

    NotificationProviderType _catchNotificationType;
    int _selectedIndex;
    int _savedSelectedIndex;
    bool _needshareurl;
    string _singlefiletempfolder;
    string _singlefilefullpath;
    string _filename;
    string _uri;
    string _message;

    public unsafe WpfNotificationManagerV205(HWND__* parent,IWzNotificationSvcProvider** pisp,uint pNum)
    {
        this._parent = parent;
        this._numberOfSMProvider = 0;
        this._numberOfIMProvider = 0;
        IntPtr ptr = new IntPtr(pisp);

        SetProviders(ptr, (int)pNum);
    }
    //----------------IWpfNotificationManager related methods begin-----------------
    public virtual bool IsEnable()
    {
        return (_numberOfSMProvider > 0 || _numberOfIMProvider > 0);
    }

    public virtual bool CatchSocialMediaProviders()
    {
        _catchNotificationType = NotificationProviderType.NPT_SOCIALMEDIA;
        
        return (_numberOfSMProvider > 0);
    }

    public virtual bool CatchIMProviders()
    {
        _catchNotificationType = NotificationProviderType.NPT_IM;

        return (_numberOfIMProvider > 0);
    }

    public virtual bool EnumProvidersReset()
    {
        // Starting at -1 makes the pre-increment in EnumProvider land on index 0; with two
        // providers, calls return true, true, then false.
        _selectedIndex = -1;
        _savedSelectedIndex = -1;
        return true;
    }

   public virtual bool EnumProvider()
    {
        switch (_catchNotificationType)
        {
            case NotificationProviderType.NPT_SOCIALMEDIA:
                return (++_selectedIndex) < (_numberOfSMProvider);
            case NotificationProviderType.NPT_IM:
                return (++_selectedIndex) < (_numberOfIMProvider);
            default:    
                return false;
        }
    }

    public virtual void SetupShareErrorInfo()
    {
        // An index outside the chosen list yields a zero pointer, so the parent receives 0 as
        // lParam.
        long spover = (long)GetSelectedproviderFromList(_selectedIndex);
     
        Module1.SendMessageW(_parent, Win32.WM_COMMAND, wmCloudPickShareProvider, spover);
       
    }

    public virtual void ShareSucess()
    {
        // wParam carries the category in the high word and the success ID in the low word; a
        // category value of 1 gives 0x10000 | 9963.
        Module1.SendMessageW(_parent, Win32.WM_COMMAND, (ulong)((uint)(ushort)_catchNotificationType << 16) | wmCloudNotificationSuccess, 0L);
    }

    public virtual string GetTempFolderPath()
    {
        return this._singlefiletempfolder;
    }

    //----------------IWpfNotificationManager related methods end-----------------

    unsafe IWzNotificationSvcProvider* GetSelectedproviderFromList(int index)
    {
        switch (_catchNotificationType)
        {
            case NotificationProviderType.NPT_SOCIALMEDIA:
                // The bounds check covers the -1 left by a reset; an unmatched category falls
                // through to the zero pointer.
                if(index >-1&& index < _numberOfSMProvider)
                return (IWzNotificationSvcProvider*)_SMProviders[index];
                break;
            case NotificationProviderType.NPT_IM:
                if (index > -1 && index < _numberOfIMProvider)
                return (IWzNotificationSvcProvider*)_IMProviders[index]; 
                break;
        }

        return (IWzNotificationSvcProvider*)0;
    }


}
