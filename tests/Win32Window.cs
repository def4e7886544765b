/*
 * Gives the test a window handle it can send messages to. The constructor takes a fresh handle
 * number and installs a delegate as that handle's window procedure. Pump drains and dispatches the
 * handle's queued messages, and Dispose clears the procedure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// A window of the test's own through the user32 stand-in: it records each message it receives and
/// answers with Reply.
/// </summary>
internal sealed class Win32Window : IDisposable
{
    /// <summary>
    /// The delegate is marshalled as a Cdecl function pointer, so native code must call it with
    /// that convention.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate IntPtr WindowProc(IntPtr hwnd, uint msg, UIntPtr wParam, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    struct MSG
    {
        public IntPtr hwnd;
        public uint message;
        public UIntPtr wParam;
        public IntPtr lParam;
        public uint time;
        public int x, y;
        public uint lPrivate;
    }

    [DllImport("user32.dll")]
    static extern IntPtr SetWindowLongPtrW(IntPtr hwnd, int index, IntPtr value);

    [DllImport("user32.dll")]
    static extern int PeekMessageW(out MSG msg, IntPtr hwnd, uint filterMin, uint filterMax, uint remove);

    [DllImport("user32.dll")]
    static extern IntPtr DispatchMessageW(ref MSG msg);

    /// <summary>
    /// Interlocked.Increment numbers handles upward from here: the first window gets 0x5001, and
    /// concurrent constructors never share a number.
    /// </summary>
    static long next = 0x5000;

    /// <summary>
    /// Kept in a field so the delegate stays reachable while native code holds its function
    /// pointer.
    /// </summary>
    readonly WindowProc proc;

    public Win32Window()
    {
        Handle = new IntPtr(System.Threading.Interlocked.Increment(ref next));
        proc = (hwnd, msg, wParam, lParam) =>
        {
            Messages.Add((msg, (ulong)wParam, (long)lParam));
            OnMessage?.Invoke((ulong)wParam, lParam);
            return new IntPtr(Reply);
        };
        // Index -4 is GWLP_WNDPROC, the window procedure slot.
        SetWindowLongPtrW(Handle, -4, Marshal.GetFunctionPointerForDelegate(proc));
    }

    public IntPtr Handle { get; }

    public long Reply { get; set; }

    public Action<ulong, IntPtr> OnMessage { get; set; }

    public List<(uint Msg, ulong WParam, long LParam)> Messages { get; } = new List<(uint, ulong, long)>();

    public void Pump()
    {
        // The final 1 is PM_REMOVE, so each peeked message leaves the queue and the loop ends once
        // none remain.
        while (PeekMessageW(out MSG msg, Handle, 0, 0, 1) != 0)
        {
            DispatchMessageW(ref msg);
        }
    }

    public void Dispose()
    {
        // Sets the procedure slot back to zero, undoing the constructor's installation.
        SetWindowLongPtrW(Handle, -4, IntPtr.Zero);
    }
}
