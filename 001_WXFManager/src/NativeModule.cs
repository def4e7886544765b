using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The native module's side of the background tool: the cloud providers it loads (the DrateNex
/// provider, one per auth id) and the copy of its native records.
/// </summary>
internal static unsafe class NativeModule
{
    private static readonly List<IntPtr> providers = new List<IntPtr>();

    /// <summary>
    /// Loads a provider for the account: a native DrateNex provider record whose picker slot (offset
    /// 8) holds the account's picker.
    /// </summary>
    internal static Block73* LoadCloudProvider(string authId)
    {
        IntPtr record = Marshal.AllocHGlobal(sizeof(DrateNex.CloudProviderV215));
        for (int i = 0; i < sizeof(DrateNex.CloudProviderV215); i++)
        {
            ((byte*)record)[i] = 0;
        }
        *(long*)((byte*)record + 8) = (long)GCHandle.ToIntPtr(GCHandle.Alloc(new CloudStoragePicker.Picker(null, authId, authId)));
        providers.Add(record);
        return (Block73*)record;
    }

    /// <summary>
    /// Releases every provider the module loaded: frees their picker and error slots and sets them back
    /// to 0. The records stay, since their holders keep pointing at them.
    /// </summary>
    internal static void ReleaseCloudProviders()
    {
        foreach (IntPtr record in providers)
        {
            for (int offset = 8; offset <= 16; offset += 8)
            {
                long slot = *(long*)((byte*)record + offset);
                if (slot != 0L)
                {
                    GCHandle.FromIntPtr(new IntPtr(slot)).Free();
                    *(long*)((byte*)record + offset) = 0L;
                }
            }
        }
        providers.Clear();
    }

    internal static void CopyRecord(NativeValueC* _Left, NativeValueC* _Right)
    {
        *_Left = *_Right;
    }
}
