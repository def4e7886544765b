/*
 * Declares an opaque 2108-byte native C++ value type marked UnsafeValueType; a private int names
 * only its first 4 bytes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 2108)]
[UnsafeValueType]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct Block57
{
	private int data;
}
