/*
 * Declares an opaque 16-byte native C++ value type; a private long covers only half of the
 * declared layout size.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[NativeCppClass]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB]
internal struct Block79
{
	private long data;
}
