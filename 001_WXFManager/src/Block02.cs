/*
 * Declares an opaque 4120-byte native C++ value type marked UnsafeValueType; only its first 8
 * bytes are named.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4120)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[UnsafeValueType]
internal struct Block02
{
	private long data;
}
