/*
 * Declares an opaque 64-byte native C++ value type whose private long names only the first 8
 * bytes, plus nested 4-byte layout types.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 64)]
[MiscellaneousBits(65)]
internal struct Descriptor
{
	private long data;

	/// <summary>
	/// Slot declares no fields of its own; its explicit 4-byte layout matches the nested 4-byte
	/// SlotPart.
	/// </summary>
	[DebugInfoInPDB]
	[MiscellaneousBits(66)]
	[NativeCppClass]
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	[CLSCompliant(false)]
	public struct Slot
	{
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[MiscellaneousBits(65)]
		[NativeCppClass]
		[DebugInfoInPDB]
		[CLSCompliant(false)]
		public struct SlotPart
		{
			private int data;
		}
	}
}
