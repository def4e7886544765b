/*
 * Declares an opaque 4120-byte native C++ value type marked UnsafeValueType; a private long names
 * only its first 8 bytes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[MiscellaneousBits(64)]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 4120)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct Block68
{
	private long data;
}
