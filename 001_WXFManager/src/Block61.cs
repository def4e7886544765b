/*
 * Declares a public opaque 10064-byte native C++ value type marked UnsafeValueType; a private long
 * names its first 8 bytes.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[UnsafeValueType]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 10064)]
[DebugInfoInPDB]
[NativeCppClass]
public struct Block61
{
	private long data;
}
