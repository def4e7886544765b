/*
 * Declares an opaque 48-byte native C++ value type; a private long names the first 8 bytes,
 * StructLayout reserves the rest.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct Block78
{
	private long data;
}
