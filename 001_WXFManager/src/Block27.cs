/*
 * Declares an opaque 40-byte native C++ value type; only the first 8 bytes are named by a private
 * long.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct Block27
{
	private long data;
}
