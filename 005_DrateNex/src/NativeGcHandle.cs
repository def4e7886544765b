/*
 * Wraps a GCHandle value in an eight-byte field so that native-layout memory can hold a managed
 * reference. Copying allocates a second handle to the same target, so the source and the copy are
 * freed separately. Freeing releases the handle and zeroes the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size 8 holds the 64-bit handle value that the Alloc helpers write through a void pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeGcHandle
{
    private long handle;

    [SpecialName]
    public static unsafe void CopyGcHandle(NativeGcHandle* r, NativeGcHandle* s)
    {
        GCHandle source = (GCHandle)new IntPtr(*((void **)s));
        // The copy is a new handle to the same object; freeing either one leaves the other valid.
        IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
        *((void **)r) = copy.ToPointer();
    }

    [SpecialName]
    public static unsafe void FreeGcHandle(NativeGcHandle* r)
    {
        GCHandle current = (GCHandle)new IntPtr(*((void **)r));
        // The field is zeroed after Free, so a second call throws InvalidOperationException when
        // zero is converted to a GCHandle.
        current.Free();
        *((long *)r) = 0L;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeGcHandleRef
{
    private long handle;

    [SpecialName]
    public static unsafe void CopyGcHandleRef(NativeGcHandleRef* r, NativeGcHandleRef* s)
    {
        // As in CopyGcHandle, r is the destination and s the source.
        GCHandle source = (GCHandle)new IntPtr(*((void **)s));
        IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
        *((void **)r) = copy.ToPointer();
    }

    [SpecialName]
    public static unsafe void FreeGcHandleRef(NativeGcHandleRef* r)
    {
        GCHandle current = (GCHandle)new IntPtr(*((void **)r));
        // After this call, the Read and Write helpers in Module1 throw on this slot until a new
        // handle is stored.
        current.Free();
        *((long *)r) = 0L;
    }
}
