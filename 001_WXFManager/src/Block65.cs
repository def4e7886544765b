/*
 * Declares an opaque 56-byte native C++ value type; a private long names the first 8 bytes,
 * StructLayout reserves the rest.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct Block65
{
	private long data;
}
