// Native types of the DrateNex module that the host program and the other parts share. Sizes are those
// of the native records; the managed code reaches their fields through offsets.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace DrateNex
{
    /// <summary>
    /// A cloud item: id (2000 chars) at 0, name (514) at 4000, auth id (257) at 5028, nickname (257) at 5542, creator id (51) at 6056, then int folder at 6160, int folder-content at 6164, long size at 6168.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 6176)]
    internal struct WzCloudItem4
    {
        private long value;
    }

    /// <summary>
    /// A share provider of the host: its vtable at 0, whose first entry answers the provider's kind (1 social media, 2 IM).
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IWzNotificationSvcProvider
    {
        private long value;
    }

    /// <summary>
    /// A provider: vtable at 0, a handle slot for its CloudStoragePicker.Picker at 8, and a handle slot for the message of its last error at 16.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct CloudProviderV215
    {
        private long value;
    }

    /// <summary>
    /// A native list: its items (WzCloudItem4*, allocated with LocalAlloc) at 0 and their count (uint) at 8.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CloudDownloadList
    {
        private long value;
    }

    /// <summary>
    /// Same layout as CloudDownloadList, its base.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFDownloadList4
    {
        private long value;
    }
}

namespace EldaRex
{
    /// <summary>
    /// A cloud item: id (2000 chars) at 0, name (514) at 4000, auth id (257) at 5028, nickname (257) at 5542, creator id (51) at 6056, then int folder at 6160, int folder-content at 6164, long size at 6168.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 6176)]
    internal struct WzCloudItem4
    {
        private long value;
    }

    /// <summary>
    /// A share provider of the host: its vtable at 0, whose first entry answers the provider's kind (1 social media, 2 IM).
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IWzNotificationSvcProvider
    {
        private long value;
    }

    /// <summary>
    /// Same layout as DrateNex.CloudProviderV215.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct CloudProvider
    {
        private long value;
    }

    /// <summary>
    /// A native list: its items (WzCloudItem4*, allocated with LocalAlloc) at 0 and their count (uint) at 8. The other lists share this layout.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFDownloadList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFDownloadList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFDownloadList3
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFDownloadList4
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFUploadList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFUploadList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFUploadList3
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFUploadList4
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFSharedList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFSharedList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFRenameList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFRenameList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFMoveCopyList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFMoveCopyList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFMoveCopyList3
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFRangeDownloadList
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFRangeDownloadList2
    {
        private long value;
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct WXFRangeDownloadList3
    {
        private long value;
    }
}
