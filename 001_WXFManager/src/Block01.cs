/*
 * Declares an opaque 16-byte native C++ value type marked UnsafeValueType; only its first 4 bytes
 * are named.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct Block01
{
	private int data;
}
