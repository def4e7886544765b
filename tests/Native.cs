/*
 * Lays out, in unmanaged memory, the records that the modules read. Each block comes from
 * AllocHGlobal and is zero-filled, and managed objects are stored as 64-bit GCHandle values.
 * Provider puts a picker handle at byte 8 and ProviderError reads the error slot at byte 16. List
 * builds a 16-byte record that holds a pointer to consecutive WzCloudItem4 records at byte 0 and
 * their count at byte 8. CloudAccount makes a temporary folder tree for the stub picker to read as
 * its cloud.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using CloudStorageService;

/// <summary>
/// Builds the native records that the host program hands to the parts: providers, item lists and
/// picker entries.
/// </summary>
internal static unsafe class Native
{
    public static IntPtr Alloc(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(size);
        // AllocHGlobal leaves the memory uninitialised. The tests rely on zero slots and
        // zero-terminated strings, so every byte is cleared.
        for (int i = 0; i < size; i++) ((byte*)p)[i] = 0;
        return p;
    }

    /// <summary>A provider record whose picker is the account authId.</summary>
    public static DrateNex.CloudProviderV215* Provider(string authId)
    {
        var r = (DrateNex.CloudProviderV215*)Alloc(sizeof(DrateNex.CloudProviderV215));
        *(long*)((byte*)r + 8) = (long)(IntPtr)GCHandle.Alloc(new CloudStoragePicker.Picker("creator", authId, "nick"));
        return r;
    }

    public static string ProviderError(void* r)
    {
        long slot = *(long*)((byte*)r + 16);
        return slot == 0 ? null : (string)GCHandle.FromIntPtr(new IntPtr(slot)).Target;
    }

    /// <summary>A native list of items with these ids.</summary>
    public static DrateNex.WXFDownloadList4* List(params string[] ids)
    {
        var list = (DrateNex.WXFDownloadList4*)Alloc(16);
        byte* items = (byte*)Alloc(ids.Length * sizeof(DrateNex.WzCloudItem4));
        for (int i = 0; i < ids.Length; i++)
        {
            char* id = (char*)(items + i * sizeof(DrateNex.WzCloudItem4));
            // Only the characters are copied and the zeroed record supplies the terminator, so an
            // id must fit in the 2000-character id field with room for it.
            for (int c = 0; c < ids[i].Length; c++) id[c] = ids[i][c];
        }
        *(long*)list = (long)items;
        *(uint*)((byte*)list + 8) = (uint)ids.Length;
        return list;
    }

    public static string Text(void* item, int offset) => new string((char*)((byte*)item + offset));

    public static int Int(void* item, int offset) => *(int*)((byte*)item + offset);

    /// <summary>A folder standing in for the cloud: CLOUDSTORAGEPICKER_FOLDER names it.</summary>
    public static string CloudAccount(string authId, params string[] files)
    {
        string root = Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N"));
        // The variable applies to the whole process, so the latest CloudAccount call decides the
        // folder that every picker reads.
        Environment.SetEnvironmentVariable("CLOUDSTORAGEPICKER_FOLDER", root);
        foreach (string file in files)
        {
            string path = Path.Combine(root, authId, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "content of " + file);
        }
        return root;
    }

    public sealed class Entry : ICloudEntry
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsFolder { get; set; }
        public long Size { get; set; }
    }
}
