/*
 * Declares an opaque 16-byte native C++ value type; one private long names the first 8 bytes only.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(64)]
internal struct Block24
{
	private long data;
}
