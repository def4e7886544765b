/*
 * Declares an opaque 7032-byte native C++ value type marked UnsafeValueType; a private long names
 * only its first 8 bytes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 7032)]
[MiscellaneousBits(65)]
[NativeCppClass]
[UnsafeValueType]
internal struct Block29
{
	private long data;
}
