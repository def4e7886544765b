// The module's native types, known to managed code by their size; fields are reached through offsets.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
	private int value;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HINSTANCE__
{
	private int value;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HKEY__
{
	private int value;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS
{
	private long value;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 3)]
internal struct _ITEMIDLIST
{
	private byte value;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct _s__ThrowInfo
{
	private long value;
}

/// <summary>
/// A message slot: an 8-byte GCHandle whose target is the message.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct e
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct kq
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct kr
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ks
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct kt
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ku
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker.V205 list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct lq
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker.V205 list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct lr
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker.V205 list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ls
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker.V205 list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct lt
{
	private long value;
}

/// <summary>
/// A slot holding the GCHandle of a CloudStoragePicker.V205 list.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct lu
{
	private long value;
}

namespace std
{
	internal struct locale
	{
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		internal struct facet
		{
			private long value;
		}
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ad
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ay
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct exception
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct hr
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct hy
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct iq
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct it
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct iu
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct iv
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct iy
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct iz
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ja
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct jb
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct jc
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Aux_cont
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Container_base_aux
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Iterator_base_aux
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct random_access_iterator_tag
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Swap_move_tag
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Nonscalar_ptr_iterator_tag
	{
		private byte value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Unchanged_checked_iterator_base_type_tag
	{
		private byte value;
	}

	/// <summary>
	/// A node of the facet list: the next node at 0, its facet at 8.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Fac_node
	{
		private long value;
	}
}

namespace a
{
	/// <summary>
	/// A buffer of 514 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1028)]
	internal struct cg
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 1040 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2080)]
	internal struct ch
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 2000 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4000)]
	internal struct ci
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 1025 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2050)]
	internal struct cj
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 257 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 514)]
	internal struct ck
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 1000 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2000)]
	internal struct cl
	{
		private long value;
	}

	/// <summary>
	/// A buffer of 51 wide characters.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 102)]
	internal struct cm
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct jd
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct kv
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct lb
	{
		private long value;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct lg
	{
		private long value;
	}

}

namespace b
{
	internal class Progress
	{
		internal enum State
		{
			NotStarted,
			Started,
			Completed
		}
	}

	/// <summary>
	/// The module's start-up record: a message slot whose text names the stage being run.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct LanguageSupport
	{
		private long value;
	}

	internal class ThisModule
	{
	}
}
