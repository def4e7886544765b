/*
 * Declares an opaque native value type whose special-name TransferRecord passes both pointers, in
 * the same order, straight to NativeModule.CopyRecord.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using WzBGTool;

[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct NativeValueC
{
	[SpecialName]
	public unsafe static void TransferRecord(NativeValueC* _Left, NativeValueC* _Right)
	{
		NativeModule.CopyRecord(_Left, _Right);
	}
}
