/*
 * Declares an opaque 3484-byte native C++ value type marked UnsafeValueType; a private int names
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
[UnsafeValueType]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 3484)]
[MiscellaneousBits(65)]
internal struct Block69
{
	private int data;
}
