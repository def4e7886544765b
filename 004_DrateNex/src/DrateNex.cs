/*
 * Declares three opaque structs, each holding one long field, and marked as native C++ classes
 * whose StructLayout sizes set their byte widths.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace DrateNex
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct EldaRexCloudCallback
	{
		/// <summary>
		/// Covers only 8 of the 16 declared bytes; Size keeps the remainder reserved.
		/// </summary>
		private long value;
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	internal struct EldaRexCloudCallback2
	{
		/// <summary>
		/// Explicit Size pads this to 40 bytes.
		/// </summary>
		private long value;
	}

	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct EldaRexCloudCallback3
	{
		/// <summary>
		/// Explicit Size pads this to 48 bytes.
		/// </summary>
		private long value;
	}
}
