/*
 * Links native structures with managed picker objects. The Alloc helpers store a new GCHandle's
 * value in the first pointer slot of a native struct, and the Write, Read and Peek helpers turn
 * that value back into a GCHandle to retarget it or fetch its object, so Alloc must run on a slot
 * first. Other helpers convert native wide strings to managed ones, pass EDP checks to
 * PickerManager.Instance with exceptions sent to bvl, and release or reinterpret native download
 * lists. Some entry points return fixed values without using their arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;

using CloudStorageService; 

#pragma warning disable 1591

internal partial class Module1
{
    /// <summary>
    /// Imports the user32 IsWindow function, which returns nonzero only when the handle names an
    /// existing window.
    /// </summary>
    [DllImport("user32.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsWindow(WindowHandle* p0);
    /// <summary>
    /// The module's release of a native list: frees its items and empties it.
    /// </summary>
    public static unsafe void ProcessDownloadList(EldaRex.WXFDownloadList4* p0)
    {
        // Frees the single block whose address sits in the first eight bytes, then zeroes that
        // address and the uint at byte offset 8. A repeated call passes IntPtr.Zero, which
        // FreeHGlobal ignores.
        Marshal.FreeHGlobal(new IntPtr(*(long*)p0));
        *(long*)p0 = 0L;
        *(uint*)((byte*)p0 + 8) = 0U;
    }
    internal static unsafe ItemHandle* AllocRenameListHandle(ItemHandle* r, CloudStoragePicker.V205.RenameList t)
    {
        // A Normal GCHandle keeps t reachable while native memory holds only the handle value. The
        // handle stays allocated until GCHandle.Free is called on it.
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    [DebuggerStepThrough]
    internal static unsafe ItemHandle* WriteRenameListTarget(ItemHandle* r, CloudStoragePicker.V205.RenameList t)
    {
        // Reuses the handle already in the slot and changes only its target, so nothing new is
        // allocated. A slot still holding zero makes the GCHandle conversion throw
        // InvalidOperationException.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe CloudStoragePicker.V205.RenameList ReadRenameListTarget(ItemHandle* r)
    {
        // Returns null if the handle's target is null. A target of another type throws
        // InvalidCastException at the cast.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.V205.RenameList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.V205.RenameList PeekRenameListTarget(ItemHandle* r)
    {
        // Reads the slot the same way as ReadRenameListTarget and returns the same object.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.V205.RenameList)tempgcroot1.Target;
    }

    internal static unsafe MoveCopyListSlot* AllocMoveCopyListHandle(MoveCopyListSlot* r, CloudStoragePicker.V205.MoveCopyList t)
    {
        // Pairs MoveCopyListSlot with the V205 MoveCopyList type. The other slot structs each pair
        // with one list type in the same way.
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    internal static unsafe CloudStoragePicker.V205.MoveCopyList ReadMoveCopyListTarget(MoveCopyListSlot* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.V205.MoveCopyList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.V205.MoveCopyList PeekMoveCopyListTarget(MoveCopyListSlot* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.V205.MoveCopyList)tempgcroot1.Target;
    }
    /// <summary>
    /// Turns a native folder ID into a path and reports whether it named the folder's contents. For
    /// example, "C:\Docs\*.*" gives "C:\Docs" with folder_content set to true, and "C:\Docs" comes
    /// back unchanged with false.
    /// </summary>
    internal static unsafe String ParseFolderPath(Char* id, bool* folder_content)
    {
        String s;
        Boolean isFolderContent;
    
        if (id != null)
        {
            s = new String(id);
            isFolderContent = s.EndsWith("\\*.*");
            if (isFolderContent)
            {
                // Removes the four characters of the "\*.*" suffix matched above.
                s = s.Remove(s.Length - 4);
            }
        }
        else
        {
            // A null id yields a null path and false.
            s = null;
            isFolderContent = false;
        }
        // folder_content is optional; a null pointer skips the write.
        if (folder_content!=null)
        {
            *folder_content = isFolderContent;
        }
        return s;
    }

    internal static unsafe AuthHandle* AllocDownloadListHandle(AuthHandle* r, CloudStoragePicker.DownloadList t)
    {
        // Each call allocates a new handle. Calling Alloc again on a slot overwrites the earlier
        // handle value without freeing it.
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    [DebuggerStepThrough]
    internal static unsafe AuthHandle* WriteDownloadListTarget(AuthHandle* r, CloudStoragePicker.DownloadList t)
    {
        // Changes the target in place, so native holders of this slot see the new DownloadList
        // without the slot being rewritten.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe CloudStoragePicker.DownloadList ReadDownloadListTarget(AuthHandle* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.DownloadList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.DownloadList PeekDownloadListTarget(AuthHandle* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        // Has the same body as ReadDownloadListTarget, so both return the current target.
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.DownloadList)tempgcroot1.Target;
    }
    internal static unsafe UploadListSlot* AllocUploadListHandle(UploadListSlot* r, CloudStoragePicker.UploadList t)
    {
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    internal static unsafe CloudStoragePicker.UploadList ReadUploadListTarget(UploadListSlot* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.UploadList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.UploadList PeekUploadListTarget(UploadListSlot* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.UploadList)tempgcroot1.Target;
    }
    internal static unsafe ResultHandle* AllocSharedListHandle(ResultHandle* r, CloudStoragePicker.SharedList t)
    {
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    [DebuggerStepThrough]
    internal static unsafe ResultHandle* WriteSharedListTarget(ResultHandle* r, CloudStoragePicker.SharedList t)
    {
        // Requires a slot filled by AllocSharedListHandle; a zero slot throws when converted to a
        // GCHandle.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe CloudStoragePicker.SharedList ReadSharedListTarget(ResultHandle* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.SharedList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.SharedList PeekSharedListTarget(ResultHandle* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.SharedList)tempgcroot1.Target;
    }
    internal static unsafe RenameListSlot2* AllocRenameHandle(RenameListSlot2* r, CloudStoragePicker.RenameList t)
    {
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    [DebuggerStepThrough]
    internal static unsafe RenameListSlot2* WriteRenameHandleTarget(RenameListSlot2* r, CloudStoragePicker.RenameList t)
    {
        // Retargets the handle written by AllocRenameHandle.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe CloudStoragePicker.RenameList ReadRenameHandleTarget(RenameListSlot2* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.RenameList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.RenameList PeekRenameHandleTarget(RenameListSlot2* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.RenameList)tempgcroot1.Target;
    }
    internal static unsafe MoveCopyListSlot2* AllocMoveCopyHandle(MoveCopyListSlot2* r, CloudStoragePicker.MoveCopyList t)
    {
        // Stores the handle for the non-V205 MoveCopyList. SetMoveCopyHandleTarget retargets this
        // slot type.
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)t);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    internal static unsafe CloudStoragePicker.MoveCopyList ReadMoveCopyHandleTarget(MoveCopyListSlot2* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.MoveCopyList)tempgcroot1.Target;
    }
    internal static unsafe CloudStoragePicker.MoveCopyList PeekMoveCopyHandleTarget(MoveCopyListSlot2* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        return (CloudStoragePicker.MoveCopyList)tempgcroot1.Target;
    }
    internal static unsafe void ForwardPickerEntryV215(CloudStoragePicker.Picker picker, CloudStorageService.ICloudEntry entry, 
        [MarshalAs(UnmanagedType.U1)] bool folder_content, DrateNex.WzCloudItem4* item)
    {
        // Passes the picker's creator ID, auth ID and nickname along with entry, folder_content
        // and the DrateNex item to bsf.
        Module1.bsf(picker.PickerCreatorId, picker.PickerAuthId, picker.AuthNickName, entry, folder_content, item);
    }
    internal static unsafe void *ResolveSourceHandle(EldaRex.CloudProvider* r, void *hSource)
    {
        // Returns a null pointer whatever r and hSource hold.
        return (void *)0;
    }
    internal static unsafe IntPtr ToWindowHandle(EldaRex.CloudProvider* r, WindowHandle* hwnd)
    {
        // A non-null handle that IsWindow rejects becomes IntPtr.Zero. A null hwnd skips the check
        // and also ends as IntPtr.Zero through the final conversion.
        if (hwnd!=null
        && Module1.IsWindow(hwnd)==0)
        {
            return IntPtr.Zero;
        }
        // A live window keeps its pointer value unchanged as an IntPtr.
        return new System.IntPtr((void *)hwnd);
    }
    [DebuggerStepThrough]
    internal static unsafe NativeGcHandleRef* CreateEmptyCallbackHandle(NativeGcHandleRef* r)
    {
        // A handle with a null target is still valid, so WriteCallbackTarget and
        // ReadCallbackTarget can run on this slot before any callback exists.
        IntPtr tempgcroot0 = (IntPtr)GCHandle.Alloc((Object)null);
        *((void **)r) = tempgcroot0.ToPointer();
        return r;
    }
    [SpecialName]
    internal static unsafe NativeGcHandleRef* CopyCallbackHandle(NativeGcHandleRef* s, NativeGcHandleRef* r)
    {
        // Here s is the destination and r the source, the reverse of the parameter order in
        // NativeGcHandleRef.CopyGcHandleRef.
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        IntPtr tempgcroot1;
        GCHandle tempgcroot2 = (GCHandle)tempgcroot0;
        // A second handle to the same target is allocated, so the source slot and the copy each
        // need their own GCHandle.Free.
        tempgcroot1 = (IntPtr)GCHandle.Alloc(tempgcroot2.Target);
        *((void **)s) = tempgcroot1.ToPointer();
        return s;
    }
    [DebuggerStepThrough]
    internal static unsafe NativeGcHandleRef* WriteCallbackTarget(NativeGcHandleRef* r, EldaRex.CloudCallback t)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        // Sets the callback object held by the slot; a null t leaves a valid handle with no
        // target.
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe EldaRex.CloudCallback ReadCallbackTarget(NativeGcHandleRef* r)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        // Returns null while the slot still holds the handle made by CreateEmptyCallbackHandle.
        return (EldaRex.CloudCallback)tempgcroot1.Target;
    }
    internal static unsafe String[] SplitFilterList2(Char* filter)
    {
        // A null filter returns null rather than an empty array.
        if (filter==null)
        {
            return null;
        }
        char[] separator = {';'};
        // Empty pieces are dropped but whitespace is kept. For example, "*.doc;;*.txt;" gives
        // ["*.doc", "*.txt"], and "*.doc; *.txt" gives ["*.doc", " *.txt"].
        return new String(filter).Split(separator, StringSplitOptions.RemoveEmptyEntries);
    }
    [return: MarshalAs(UnmanagedType.U1)] 
    internal static unsafe Boolean IsSharedLinkAllowed(EldaRex.CloudProvider* r, Char* pwszSharedLink)
    {
        String sharedLink;
        try
        {
            if (pwszSharedLink!=null)
            {
                // A null pointer reaches the EDP check as a null string.
                sharedLink = new String(pwszSharedLink);
            }
            else
            {
                sharedLink = null;
            }
            return CloudStoragePicker.PickerManager.Instance.EDPCheckSharedLinkAllowed(sharedLink);
        }
        catch (Exception ex)
        {
            // Any exception goes to bvl with the provider, and the method then returns false, so
            // no exception reaches the native caller.
            bvl(r, ex);
        }
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)] 
    internal static unsafe Boolean IsCloudFolderManaged(EldaRex.CloudProvider* r, Char* pwszAuthId)
    {
        String authId;
        try
        {
            if (pwszAuthId!=null)
            {
                authId = new String(pwszAuthId);
            }
            else
            {
                authId = null;
            }
            // Follows the same null-to-null conversion and exception path as IsSharedLinkAllowed.
            return CloudStoragePicker.PickerManager.Instance.EDPCheckCloudFolderIsManaged(authId);
        }
        catch (Exception ex)
        {
            bvl(r, ex);
        }
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)] 
    internal static unsafe Boolean ExportAuthXml(EldaRex.CloudProvider* r, void *hData, Char* pwszAuthId, Char* pwszXML, UInt64* pcchwLen)
    {
        // Returns false and writes nothing to pwszXML or pcchwLen.
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)] 
    internal static unsafe Boolean ImportAuthXml(EldaRex.CloudProvider* r, WindowHandle* parent, Char* pwszAuthId, Char* pwszXML, void *hData)
    {
        // Returns false without reading any of its arguments.
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)] 
    internal static unsafe Boolean TryShortenSharedLink(EldaRex.CloudProvider* r, Char* originalUrl, Char* shortUrl, UInt64 shortUrlLen, Char* pwszAuthId)
    {
        // Returns false and leaves shortUrl unwritten.
        return false;
    }
    /// <summary>
    /// Gives the same results as ParseFolderPath for every input: the "\*.*" suffix is removed and
    /// folder_content reports whether it was present.
    /// </summary>
    internal static unsafe String ExtractFolderPath(Char* id, bool* folder_content)
    {
        String s;
        Boolean isFolderContent;
    
        if (id != null)
        {
            s = new String(id);
            isFolderContent = s.EndsWith("\\*.*");
            if (isFolderContent)
            {
                s = s.Remove(s.Length - 4);
            }
        }
        else
        {
            s = null;
            isFolderContent = false;
        }
        if (folder_content!=null)
        {
            *folder_content = isFolderContent;
        }
        return s;
    }

    internal static unsafe void ForwardRangeDownloadList(EldaRex.WXFRangeDownloadList3* r)
    {
        // The cast assumes the range list starts with the same layout, a block address at offset 0
        // and a uint count at offset 8, so the same release applies.
        Module1.ProcessDownloadList((EldaRex.WXFDownloadList4*)r);
    }
    [DebuggerStepThrough]
    internal static unsafe MoveCopyListSlot2* SetMoveCopyHandleTarget(MoveCopyListSlot2* r, CloudStoragePicker.MoveCopyList t)
    {
        IntPtr tempgcroot0 = new IntPtr(*((void **)r));
        GCHandle tempgcroot1 = (GCHandle)tempgcroot0;
        tempgcroot1.Target = (Object)t;
        return r;
    }
    internal static unsafe void ForwardPickerEntry(CloudStoragePicker.Picker picker, CloudStorageService.ICloudEntry entry, 
        [MarshalAs(UnmanagedType.U1)] bool folder_content, EldaRex.WzCloudItem4* item)
    {
        // Mirrors ForwardPickerEntryV215, but passes the EldaRex item type to cch.
        Module1.cch(picker.PickerCreatorId, picker.PickerAuthId, picker.AuthNickName, entry, folder_content, item);
    }
}
