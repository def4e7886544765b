// The module's handle slots: each is an 8-byte native field that holds a GCHandle (see Module1's slot
// helpers), and the window handle type.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// An empty slot holds 0: ReportCloudError allocates a new message handle when it reads 0 in the
/// provider's error slot, and otherwise replaces the text in the handle already there.
/// </summary>
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeHandle
{
    /// <summary>
    /// Size = 8 matches this single long, so code that reaches a slot by byte offset, or casts
    /// another 8-byte record to NativeHandle*, reads and writes exactly these 8 bytes.
    /// </summary>
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PickerHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PickerCreatorHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DownloadListHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct UploadListHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct SharedListHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ItemHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MoveCopyListSlot
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct AuthHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct UploadListSlot
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ResultHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct RenameListSlot2
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MoveCopyListSlot2
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CultureHandle
{
    private long value;
}

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct SyncContextHandle
{
    private long value;
}

/// <summary>
/// HWND: a native window, known to managed code only by its address.
/// </summary>
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct WindowHandle
{
    /// <summary>
    /// Nothing in the struct reads this field; it only gives the type its 4-byte size, and callers
    /// pass WindowHandle* along as a window's address.
    /// </summary>
    private int unused;
}

namespace RuntimeSupport
{
    /// <summary>
    /// The module's start-up record: a message slot whose text names the stage being run.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LanguageSupport
    {
        /// <summary>
        /// LoadNativeModule casts a LanguageSupport* to NativeHandle* and writes each stage's
        /// message through it, so this field must keep the same 8-byte layout as NativeHandle.
        /// </summary>
        private long value;
    }

    /// <summary>
    /// Holds only the State enum that Module1's four start-up stage fields use.
    /// </summary>
    internal class Progress
    {
        /// <summary>
        /// A stage field starts at NotStarted, the zero value of a static field. LoadNativeModule
        /// sets it to Started before the stage's work and to Completed after. A stage left at
        /// Started is therefore the one that threw, as when _initatexit_m returns 0 and the
        /// per-process stage stops with an OutOfMemoryException.
        /// </summary>
        internal enum State
        {
            NotStarted,
            Started,
            Completed
        }
    }

    internal class ThisModule
    {
    }
}
