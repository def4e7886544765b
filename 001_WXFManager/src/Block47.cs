/*
 * Declares an opaque 8240-byte native C++ value type marked UnsafeValueType; a private long names
 * only its first 8 bytes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[NativeCppClass]
[UnsafeValueType]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8240)]
internal struct Block47
{
	private long data;
}
