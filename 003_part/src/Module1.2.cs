using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

/// <summary>
/// The module's state and the parts of its runtime support, host checks and item filling that the
/// other Module1 file calls.
/// </summary>
internal unsafe partial class Module1
{
	internal enum __enative_startup_state
	{
		__uninitialized,
		__initializing,
		__initialized
	}

	// uint.MaxValue: no reason recorded; the module is loaded by the runtime, not from DllMain.
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	// mz: default domain initialised, nb: module initialised, nc: native initialised, nl: C runtime started.
	internal static bool mz;
	internal static bool nb;
	internal static bool nc;
	internal static bool nl;
	// The number of loads of this module that are not yet unloaded.
	internal static int nd;
	internal static std._Fac_node* qt;
	// The process exit list, begin and end encoded, as void* (Mono cannot load a pointer to a function
	// pointer type), and its capacity.
	internal static void* th;
	internal static void* ti;
	internal static ulong tg;

	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void StartModule()
	{
		b.LanguageSupport languageSupport;
		ConstructLanguageSupport(&languageSupport);
		try
		{
			Initialize(&languageSupport);
		}
		finally
		{
			DestructLanguageSupport(&languageSupport);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool awi()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool awj()
	{
		return CanRunManagedInitialization();
	}

	internal static void awm()
	{
		mz = true;
	}

	/// <summary>
	/// Runs the start-up stages in order; the message in s names the stage that is running, so a
	/// failure reports it.
	/// </summary>
	internal static void axa(b.LanguageSupport* s)
	{
		isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		SetMessage((e*)s, "The C++ module failed to load during vtable initialization.\n");
		vtablesState = b.Progress.State.Started;
		vtablesState = b.Progress.State.Completed;
		if (awi() && !mz)
		{
			InitializeDefaultAppDomain(s);
		}
		if (awj() && !nc)
		{
			SetMessage((e*)s, "The C++ module failed to load during native initialization.\n");
			nativeState = b.Progress.State.Started;
			if (__native_startup_state == __enative_startup_state.__initializing)
			{
				throw new InvalidOperationException("The native start-up of the module is already in progress.");
			}
			if (__native_startup_state == __enative_startup_state.__uninitialized)
			{
				__native_startup_state = __enative_startup_state.__initializing;
				__native_startup_state = __enative_startup_state.__initialized;
				nl = true;
			}
			nc = true;
			nativeState = b.Progress.State.Completed;
		}
		SetMessage((e*)s, "The C++ module failed to load during process initialization.\n");
		perProcessState = b.Progress.State.Started;
		if (_initatexit_m() == 0)
		{
			throw new OutOfMemoryException();
		}
		perProcessState = b.Progress.State.Completed;
		SetMessage((e*)s, "The C++ module failed to load during appdomain initialization.\n");
		perAppDomainState = b.Progress.State.Started;
		_initatexit_app_domain();
		perAppDomainState = b.Progress.State.Completed;
		RegisterUnloadEvents(s);
		moduleInitialized = 1;
		nb = true;
	}

	internal static void axd()
	{
		ProcessExitCallback(null);
	}

	internal static void ayn(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object ayo()
	{
		return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
	}

	internal static void ayp()
	{
		if (lockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
			lockHandle = null;
		}
	}

	/// <summary>
	/// Releases the node's facet: the facet is deleted when its last reference goes.
	/// </summary>
	internal static void ayg(std._Fac_node* node)
	{
		std.locale.facet* facet = bme(*(std.locale.facet**)((byte*)node + 8));
		if (facet != null)
		{
			delete(facet);
		}
	}

	/// <summary>
	/// Moves the iterator (its element pointer at offset 8) by offset strings.
	/// </summary>
	internal static void bbb(std.iq* iterator, long offset)
	{
		*(long*)((byte*)iterator + 8) += offset * sizeof(std.hr);
	}

	/// <summary>
	/// Adds pf to the appdomain exit list, doubling the list when it is full. 0 on success, -1 when
	/// there is no list.
	/// </summary>
	internal static int _atexit_m_appdomain(delegate*<void> pf)
	{
		bool locked = TryEnterLock();
		try
		{
			void** begin = (void**)_decode_pointer(__onexitbegin_app_domain);
			void** end = (void**)_decode_pointer(__onexitend_app_domain);
			if (begin == null)
			{
				return -1;
			}
			ulong used = (ulong)(end - begin);
			if (used >= __exit_list_size_app_domain)
			{
				__exit_list_size_app_domain *= 2uL;
				begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(__exit_list_size_app_domain * 8uL));
				end = begin + used;
				__onexitbegin_app_domain = _encode_pointer(begin);
			}
			*end = _encode_pointer(pf);
			__onexitend_app_domain = _encode_pointer(end + 1);
			return 0;
		}
		finally
		{
			if (locked)
			{
				ExitLock();
			}
		}
	}

	internal static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	internal static void _exit_callback()
	{
		RunExitList(ref th, ref ti, ref tg);
	}

	/// <summary>
	/// Calls the list's functions once each, the last registered first, then frees the list and
	/// drops its reference on the lock.
	/// </summary>
	static void RunExitList(ref void* encodedBegin, ref void* encodedEnd, ref ulong size)
	{
		if (size == 0uL)
		{
			return;
		}
		void** begin = (void**)_decode_pointer(encodedBegin);
		void** end = (void**)_decode_pointer(encodedEnd);
		encodedBegin = null;
		encodedEnd = null;
		size = 0uL;
		try
		{
			while (--end >= begin)
			{
				((delegate*<void>)_decode_pointer(*end))();
			}
		}
		finally
		{
			Marshal.FreeHGlobal((IntPtr)begin);
			ReleaseLock();
		}
	}

	/// <summary>
	/// The generation of the host program: its file version, major * 10 + minor (22.5 gives 225);
	/// 0 when the host carries no version.
	/// </summary>
	internal static int HostGeneration()
	{
		FileVersionInfo version = Process.GetCurrentProcess().MainModule.FileVersionInfo;
		return version.FileMajorPart * 10 + version.FileMinorPart;
	}

	public static int Is205OrBefore()
	{
		int generation = HostGeneration();
		return generation > 0 && generation <= 205 ? 1 : 0;
	}

	public static int IsQuavoTor215()
	{
		return IsGeneration(205, 215);
	}

	public static int IsQuavoTor220()
	{
		return IsGeneration(215, 220);
	}

	public static int IsQuavoTor225()
	{
		return IsGeneration(220, 225);
	}

	public static int IsQuavoTor230()
	{
		return IsGeneration(225, 230);
	}

	public static int IsQuavoTor240()
	{
		return IsGeneration(230, 240);
	}

	public static int IsQuavoTor250()
	{
		return IsGeneration(240, 250);
	}

	static int IsGeneration(int after, int upTo)
	{
		int generation = HostGeneration();
		return generation > after && generation <= upTo ? 1 : 0;
	}

	/// <summary>
	/// Files each provider that the host hands in under social media or IM, by the kind that the
	/// first entry of its vtable answers; a null array or a count of 0 gives none.
	/// </summary>
	internal static void SplitProviders(IntPtr pisp, int num, List<long> socialMedia, List<long> im)
	{
		socialMedia.Clear();
		im.Clear();
		long* providers = (long*)pisp;
		for (int i = 0; providers != null && i < num; i++)
		{
			var kind = (delegate* unmanaged[Cdecl]<long, int>)**(long**)providers[i];
			switch (kind(providers[i]))
			{
				case 1:
					socialMedia.Add(providers[i]);
					break;
				case 2:
					im.Add(providers[i]);
					break;
			}
		}
	}

	internal static long SendMessageW(IntPtr hWnd, uint Msg, ulong wParam, long lParam)
	{
		return SendMessageW((HWND__*)hWnd, Msg, wParam, lParam);
	}

	internal static long SendMessageW(IntPtr hWnd, uint Msg, ulong wParam, void* lParam)
	{
		return SendMessageW((HWND__*)hWnd, Msg, wParam, (long)lParam);
	}

	internal static int PostMessageW(IntPtr hWnd, uint Msg, ulong wParam, long lParam)
	{
		return PostMessageW((HWND__*)hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Fills the native item from the picker's ids and the entry. A text too long for its field leaves
	/// the field empty, as wcsncpy_s reports it.
	/// </summary>
	internal static void bfa(string creatorId, string authId, string nickName, CloudStorageService.ICloudEntry entry, [MarshalAs(UnmanagedType.U1)] bool folder_content, DrateNex.WzCloudItem4* item)
	{
		byte* p = (byte*)item;
		fixed (char* id = entry.Id, name = entry.Name, auth = authId, nick = nickName, creator = creatorId)
		{
			CopyString((a.ci*)p, id, (ulong)(entry.Id?.Length ?? 0));
			CopyString((a.cg*)(p + 4000), name, (ulong)(entry.Name?.Length ?? 0));
			CopyString((a.ck*)(p + 5028), auth, (ulong)(authId?.Length ?? 0));
			CopyString((a.ck*)(p + 5542), nick, (ulong)(nickName?.Length ?? 0));
			CopyString((a.cm*)(p + 6056), creator, (ulong)(creatorId?.Length ?? 0));
		}
		*(int*)(p + 6160) = entry.IsFolder ? 1 : 0;
		*(int*)(p + 6164) = folder_content ? 1 : 0;
		*(long*)(p + 6168) = entry.Size;
	}

	internal static void blr(string creatorId, string authId, string nickName, CloudStorageService.ICloudEntry entry, [MarshalAs(UnmanagedType.U1)] bool folder_content, EldaRex.WzCloudItem4* item)
	{
		bfa(creatorId, authId, nickName, entry, folder_content, (DrateNex.WzCloudItem4*)item);
	}
}
