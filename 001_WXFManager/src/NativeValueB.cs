/*
 * Declares an opaque native value type with a special-name AssignValue taking two pointers; the
 * body is empty, leaving both values unchanged.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct NativeValueB
{
	[SpecialName]
	public unsafe static void AssignValue(NativeValueB* _Left, NativeValueB* _Right)
	{
	}
}
