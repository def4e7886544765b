/*
 * Declares an opaque 24-byte native C++ value type; a private long names the first 8 bytes,
 * StructLayout reserves the rest.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Block80
{
	private long data;
}
