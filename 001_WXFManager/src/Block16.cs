/*
 * Declares an opaque 4-byte native C++ value type whose single private int fills its whole
 * declared size.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[MiscellaneousBits(65)]
internal struct Block16
{
	private int data;
}
