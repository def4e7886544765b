/*
 * Declares the Win32 WM_COMMAND message value, a P/Invoke binding to user32 SendMessageW, and two
 * numeric string ids sent as command identifiers.
 */
using System;
using System.Runtime.InteropServices;

internal static class Win32
{
    public const uint WM_COMMAND = 0x0111;

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr SendMessageW(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam);
}

internal static class LocStrings
{
    public const uint X_LOC_TEXT___STR___USER_ACTION_ERROR = 9962;
    public const uint X_LOC_TEXT___STR___OPERATION_SUCCEED = 9963;
}
