/*
 * Runs module start-up and tear-down for a mixed native and managed module, hosts WPF panes inside
 * native parent windows, and bridges managed list objects to native code through GCHandles.
 * Initialize adds one to the shared counter nd before calling axa. On failure, Cleanup takes that
 * count back, runs the app exit callbacks and calls axd if the count reached zero. DomainUnload
 * does the same exactly once per module, guarded by moduleUninitStarted. Each phase stores its
 * failure text first with SetMessage, so GetMessage reports the step that failed. Each handle
 * bridge works as a lifecycle: an Alloc method writes a GCHandle into a struct's first 8 bytes,
 * Set/Get/To use that slot, and Free releases it and zeroes it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.Eventing;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using CloudStoragePicker;
using System.Windows.Interop;
using System.Globalization;
using EldaRex;


internal unsafe partial class Module1
{
	/// <summary>
	/// The FixedAddressValueType attribute on this field and those below keeps each field at one
	/// address for its whole lifetime. Each Reset* method further down puts one of them back to its
	/// starting value.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State vtablesState;
	[FixedAddressValueType]
	internal static bool isDefaultDomain;
	[FixedAddressValueType]
	internal static b.Progress.State perAppDomainState;
	[FixedAddressValueType]
	internal static b.Progress.State nativeState;
	/// <summary>
	/// DomainUnload sets this to 1 with Interlocked.Exchange, so only the first caller to see 0
	/// runs the tear-down. ResetModuleUninitStarted clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleUninitStarted;
	/// <summary>
	/// DomainUnload does nothing while this is zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitialized;
	[FixedAddressValueType]
	internal static b.Progress.State perProcessState;
	/// <summary>
	/// _initatexit_app_domain sets this to 32 for its 256-byte block, which is 256 / 32 = 8 bytes
	/// per function-pointer slot.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;
	/// <summary>
	/// This field and the next hold the same encoded pointer right after _initatexit_app_domain,
	/// which marks an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static void* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal static void* __onexitend_app_domain;
	/// <summary>
	/// Counts AddLockReference calls minus ReleaseLockReference and ReleaseLock calls. ayp is
	/// called when a release brings it to zero. AddLockReference resets it to 0 whenever ayo()
	/// returns null, before counting.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;
	/// <summary>
	/// GetLockHandle turns a non-null value into a GCHandle. SetLock and AddLockReference set it to
	/// null before handing a new object to ayn.
	/// </summary>
	[FixedAddressValueType]
	internal static void* lockHandle;

	/// <summary>
	/// No DllImport: MethodImplOptions.Unmanaged marks the body as native code instead of an import
	/// from a named library. bms, bmv, bmw, bmx and the list routines below are declared the same
	/// way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _getFiberPtrId();

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// Blocks the calling thread for the given number of milliseconds.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// Always throws, so no statement after a call to it runs. Initialize ends each catch block
	/// with it to report the current message, with the caught exception as the inner one.
	/// </summary>
	public static void blz(string p0, Exception p1)
	{
		throw new RuntimeSupport.ModuleLoadException(p0, p1);
	}

	/// <summary>
	/// Same as the overload above, but without an inner exception.
	/// </summary>
	public static void blz(string p0)
	{
		throw new RuntimeSupport.ModuleLoadException(p0, null);
	}

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bma();

	/// <summary>
	/// Always throws, using the Nested message and carrying both exceptions. Cleanup uses it when
	/// tear-down fails, so the load failure and the tear-down failure travel together.
	/// </summary>
	public static void bmb(Exception p0, Exception p1)
	{
		throw new RuntimeSupport.ModuleLoadException(RuntimeSupport.ModuleLoadException.Nested, p0, p1);
	}

	/// <summary>
	/// Hooks one handler to both DomainUnload and ProcessExit, so it can fire twice in one process.
	/// DomainUnload uses moduleUninitStarted so the second firing does nothing.
	/// </summary>
	public static void bmc(EventHandler p0)
	{
		AppDomain.CurrentDomain.DomainUnload += p0;
		AppDomain.CurrentDomain.ProcessExit += p0;
	}

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.locale.facet* bme(std.locale.facet* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ad* bmf(std.ad* p0, std.ad* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmg(std.ad* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* bmh(std.ad* p0);

	[DllImport("msvcr90.dll", EntryPoint = "new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* @new(ulong p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void delete(void* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmi(void* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmj(int p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmk(int p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* bml(std.exception* p0, std.exception* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmm(std.exception* p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void abort();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain keep their exit-list block only in the encoded form
	/// returned here. Any reader has to run _decode_pointer on it before use.
	/// </summary>
	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _encode_pointer(void* p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _decode_pointer(void* p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _encoded_null();

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Queues a message and returns without waiting. SendMessageW below waits for the target window
	/// procedure and returns its result.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int PostMessageW(HWND__* p0, uint p1, ulong p2, long p3);

	[DllImport("shell32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern _ITEMIDLIST* ILClone(_ITEMIDLIST* p0);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// Wide-string copy with a destination capacity in characters. Each CopyString overload passes
	/// its own fixed capacity here.
	/// </summary>
	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.hy* bmn(std.hy* p0, std.hy* p1);

	[DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RegCloseKey(HKEY__* p0);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int VirtualProtect(void* p0, ulong p1, uint p2, uint* p3);

	[DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	[DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Returns a pointer into the same buffer, at the start of the last path component; no new
	/// string is made.
	/// </summary>
	[DllImport("shlwapi.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern char* PathFindFileNameW(char* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* bmo(std.exception* p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _wcsicmp(char* p0, char* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ad* bmf(std.ad* p0, sbyte* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.hr* bmp(std.hr* p0, char* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmq(std.hr* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern char* bmr(std.hr* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.hr* bmp(std.hr* p0);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.hr* bmp(std.hr* p0, std.hr* p1);

	/// <summary>
	/// Same parameter shape as bmv, bmw and bmx: a destination struct pointer, a wide source string
	/// and a ulong count, returning int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int bms(a.jd* p0, char* p1, ulong p2);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.hr* bmt(std.hr* p0, std.hr* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmu(std.hr* p0, std.hr* p1);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxDetectRethrow(void* p0);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wcscpy_s(char* p0, ulong p1, char* p2);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* bml(std.exception* p0, sbyte** p1);

	[DllImport("msvcp90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* bml(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int bmv(a.kv* p0, char* p1, ulong p2);

	[DllImport("msvcr90.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int bmw(a.lb* p0, char* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int bmx(a.lg* p0, char* p1, ulong p2);

	/// <summary>
	/// The WXF list types come in pairs of native routines: one taking only the list pointer, and
	/// one taking the list pointer plus a uint and returning void*. bna, for WXFDownloadList4, is
	/// the only such routine with a managed body.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bmy(WXFSharedList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bmz(WXFSharedList2* p0, uint p1);

	/// <summary>
	/// Treats the struct as an 8-byte pointer to HGlobal memory followed by a 32-bit field at
	/// offset 8. It frees the memory, then zeroes both fields. A second call passes IntPtr.Zero to
	/// FreeHGlobal, which does nothing.
	/// </summary>
	public static void bna(WXFDownloadList4* p0)
	{
		Marshal.FreeHGlobal(new IntPtr(*(long*)p0));
		*(long*)p0 = 0L;
		*(uint*)((byte*)p0 + 8) = 0U;
	}

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnb(WXFDownloadList4* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnc(WXFUploadList4* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnd(WXFUploadList4* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bne(WXFRenameList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnf(WXFRenameList2* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bng(WXFMoveCopyList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnh(WXFMoveCopyList2* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bni(WXFRangeDownloadList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnj(WXFRangeDownloadList2* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnk(WXFMoveCopyList3* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnl(WXFMoveCopyList3* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnm(WXFUploadList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnn(WXFUploadList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bno(WXFDownloadList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnp(WXFDownloadList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnq(WXFSharedList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnr(WXFSharedList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bns(WXFDownloadList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnt(WXFDownloadList2* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnu(WXFUploadList2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnv(WXFUploadList2* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bnw(WXFRenameList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnx(WXFRenameList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void bny(WXFMoveCopyList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bnz(WXFMoveCopyList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void boa(WXFRangeDownloadList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bob(WXFRangeDownloadList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void boc(WXFDownloadList3* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bod(WXFDownloadList3* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void boe(WXFUploadList3* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* bof(WXFUploadList3* p0, uint p1);

	/// <summary>
	/// __native_dllmain_reason holds uint.MaxValue (written as -1) until a reason is recorded. The
	/// (byte)...!=0 wrapping here and below only turns the comparison into a bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonKnown()
	{
		return (byte)(__native_dllmain_reason == unchecked((uint)(-1)) ? 0 : 1) != 0;
	}
	/// <summary>
	/// Reason 1 is the standard Win32 DLL_PROCESS_ATTACH value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		return (byte)(__native_dllmain_reason == 1 ? 1 : 0) != 0;
	}
	/// <summary>
	/// Reason 0 is the standard Win32 DLL_PROCESS_DETACH value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		return (byte)(__native_dllmain_reason == 0 ? 1 : 0) != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonKnown()
	{
		return (byte)(__native_vcclrit_reason == unchecked((uint)(-1)) ? 0 : 1) != 0;
	}
	/// <summary>
	/// Returns true if the DllMain reason is unknown, or if the vcclrit reason is known, or if the
	/// DllMain reason is neither 0 nor 1. Example: reason 1 with vcclrit -1 gives false; reason 2
	/// with vcclrit -1 gives true; reason 1 with vcclrit 0 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanRunManagedInitialization()
	{
		return (byte)(__native_dllmain_reason == unchecked((uint)(-1)) ? 0 : 1) == 0 || (byte)(__native_vcclrit_reason == unchecked((uint)(-1)) ? 0 : 1) != 0 || (byte)(__native_dllmain_reason == 1 ? 1 : 0) == 0 && (byte)(__native_dllmain_reason == 0 ? 1 : 0) == 0;
	}
	/// <summary>
	/// Ignores the cookie, boxes int.MaxValue for GC.KeepAlive and always returns 0.
	/// </summary>
	internal static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}
	/// <summary>
	/// &amp;&amp; binds tighter than ||, so this is true when awi() holds and mz is false, or when
	/// awj() holds, nc is false and native start-up is still uninitialized. The trailing == true
	/// does not change the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		return (awi() && !mz || awj() && !nc && __native_startup_state == __enative_startup_state.__uninitialized) == true;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitialized()
	{
		return nb;
	}
	/// <summary>
	/// Each Reset* method writes one field back to its starting value, takes no lock, and touches
	/// nothing else.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}
	internal static void ResetModuleUninitStarted()
	{
		moduleUninitStarted = 0;
	}
	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}
	internal static void ResetVtablesState()
	{
		vtablesState = b.Progress.State.NotStarted;
	}
	internal static void ResetNativeState()
	{
		nativeState = b.Progress.State.NotStarted;
	}
	internal static void ResetPerProcessState()
	{
		perProcessState = b.Progress.State.NotStarted;
	}
	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = b.Progress.State.NotStarted;
	}
	/// <summary>
	/// The message is stored before awm runs, so if awm throws, a caller that reads GetMessage gets
	/// this step's text.
	/// </summary>
	internal static void InitializeDefaultAppDomain(b.LanguageSupport* s)
	{
		SetMessage((e*)s, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		awm();
	}
	/// <summary>
	/// bmc hooks DomainUnload to both DomainUnload and ProcessExit. The message set first names
	/// this step if the hook-up throws.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static void RegisterUnloadEvents(b.LanguageSupport* s)
	{
		SetMessage((e*)s, "The C++ module failed to load during registration for the unload events.\n");
		bmc(DomainUnload);
	}
	internal static void CallAppExitCallbacks()
	{
		_app_exit_callback();
	}
	/// <summary>
	/// Runs _exit_callback before anything else and clears mz. If nl is set, it runs _cexit, moves
	/// native start-up back to uninitialized and clears nl, so NeedsNativeInitialization can report
	/// true again. The cookie is ignored and the result is always 0.
	/// </summary>
	internal static int ProcessExitCallback(void* cookie)
	{
		_exit_callback();
		mz = false;
		if (nl)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nl = false;
		}
		nc = false;
		return 0;
	}
	/// <summary>
	/// Can be invoked by both AppDomain events. The exchange on moduleUninitStarted lets only the
	/// first invocation run the body.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// && short-circuits, so a module that never set moduleInitialized also leaves
		// moduleUninitStarted untouched.
		if (moduleInitialized != 0 && Interlocked.Exchange(ref moduleUninitStarted, 1) == 0)
		{
			// The decrement result is taken before the callbacks run. Example: with nd at 2, the
			// first unload leaves 1 and skips axd; the next one to reach 0 calls axd after its
			// callbacks.
			bool isLastReference = Interlocked.Decrement(ref nd) == 0;
			_app_exit_callback();
			if (isLastReference)
			{
				axd();
			}
		}
	}
	/// <summary>
	/// Undoes the reference Initialize added and runs the app exit callbacks. If that throws, bmb
	/// raises a Nested ModuleLoadException that carries the original failure and the new one. The
	/// bare catch handles non-Exception throws and passes null for the second exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void Cleanup(b.LanguageSupport* s, Exception innerException)
	{
		try
		{
			bool isLastReference = Interlocked.Decrement(ref nd) == 0;
			CallAppExitCallbacks();
			if (isLastReference)
			{
				axd();
			}
		}
		catch (Exception externalException)
		{
			bmb(innerException, externalException);
		}
		catch
		{
			bmb(innerException, null);
		}
	}
	/// <summary>
	/// The increment sits in the finally of an empty try inside a constrained region. A thread
	/// abort cannot split it from setting referenceAdded, so the catch blocks call Cleanup exactly
	/// when nd was raised.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void Initialize(b.LanguageSupport* s)
	{
		bool referenceAdded = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Default failure text. Later SetMessage calls made during axa replace it, so blz
			// reports the last step reached.
			SetMessage((e*)s, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref nd);
				referenceAdded = true;
			}
			axa(s);
		}
		catch (Exception innerException)
		{
			// When this is false, nd was never raised, so Cleanup is skipped to keep the counter
			// from going below its real value.
			if (referenceAdded)
			{
				Cleanup(s, innerException);
			}
			// If Cleanup threw above, its Nested exception is already on its way and this line is
			// not reached.
			blz(GetMessage((e*)s), innerException);
		}
		catch
		{
			if (referenceAdded)
			{
				Cleanup(s, null);
			}
			blz(GetMessage((e*)s), (Exception)null);
		}
	}
	/// <summary>
	/// Must run before any SetMessage or GetMessage on s, because those read the handle this call
	/// writes into the first 8 bytes. DestructLanguageSupport releases it.
	/// </summary>
	internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* s)
	{
		AllocMessageHandle((e*)s);
		return s;
	}
	internal static void DestructLanguageSupport(b.LanguageSupport* s)
	{
		FreeMessageHandle((e*)s);
	}
	/// <summary>
	/// Allocates a normal GCHandle whose target is null and stores its address in the first 8 bytes
	/// of s. GetMessage returns null until SetMessage fills it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static e* AllocMessageHandle(e* s)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}
	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeMessageHandle(e* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}
	/// <summary>
	/// Only the handle's target changes; the pointer stored in s stays the same.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static e* SetMessage(e* s, string value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}
	/// <summary>
	/// Returns the string last stored by SetMessage, or null if none was stored.
	/// </summary>
	internal static string GetMessage(e* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (string)((GCHandle)value).Target;
	}
	/// <summary>
	/// Returns pThis unchanged and ignores _Parent.
	/// </summary>
	[SpecialName]
	internal static std._Container_base_aux* InitContainerBaseAux(std._Container_base_aux* pThis, std._Container_base_aux* _Parent)
	{
		return pThis;
	}
	/// <summary>
	/// A non-zero result from _atexit_m_appdomain makes the process abort, so a registration that
	/// fails never leaves the module running without its exit callback.
	/// </summary>
	internal static void _AtModuleExit_m(delegate*<void> pf)
	{
		if (_atexit_m_appdomain(pf) != 0)
		{
			abort();
		}
	}
	/// <summary>
	/// Empties the node list headed by qt. bmj(lockKind) runs in the finally of an empty try so the
	/// call and the locked flag stay together. The outer finally calls bmk with the same value only
	/// if that first call finished.
	/// </summary>
	internal static void _Fac_tidy_m()
	{
		bool locked = false;
		int lockKind = 0;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				bmj(lockKind);
				locked = true;
			}
			while (qt != null)
			{
				// The first 8 bytes of each node hold the next node's address. That link is read
				// before the node is freed, because it cannot be read afterwards.
				std._Fac_node* node = qt;
				qt = (std._Fac_node*)*(long*)qt;
				DeleteFacNode(node, 1u);
			}
		}
		finally
		{
			if (locked)
			{
				bmk(lockKind);
			}
		}
	}
	/// <summary>
	/// Always calls ayg. Bit 0 of __flags then decides whether the memory is freed as well: 1 frees
	/// it, 0 leaves it allocated. The same pointer is returned either way.
	/// </summary>
	internal static void* DeleteFacNode(std._Fac_node* pThis, uint __flags)
	{
		ayg(pThis);
		if ((__flags & 1) != 0)
		{
			delete((void*)pThis);
		}
		return (void*)pThis;
	}
	/// <summary>
	/// Returns pThis unchanged and ignores X.
	/// </summary>
	[SpecialName]
	internal static std.ay* CopyValue(std.ay* pThis, std.ay* X)
	{
		return pThis;
	}
	/// <summary>
	/// Returns a boxed GCHandle built from lockHandle, or null when lockHandle is null; the
	/// ValueType return type is what allows null.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr handle = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(handle);
		}
		return null;
	}
	[System.Diagnostics.DebuggerStepThrough]
	internal static void SetLock(object value)
	{
		lockHandle = null;
		ayn(value);
	}
	/// <summary>
	/// True when ayo() returns a non-null object.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return (byte)((ayo() == null) ? 0 : 1) != 0;
	}
	/// <summary>
	/// The first reference, or any call made while ayo() is null, creates a fresh object, passes it
	/// to ayn and resets the count to 0 before incrementing. Example: three calls starting from
	/// nothing leave lockRefCount at 3.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			object value = new object();
			lockHandle = null;
			ayn(value);
			lockRefCount = 0;
		}
		lockRefCount++;
	}
	/// <summary>
	/// Same body as ReleaseLock. The release that brings the count to zero calls ayp.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ayp();
		}
	}
	/// <summary>
	/// Blocks until the monitor on ayo() is acquired. Monitor.Enter throws ArgumentNullException if
	/// ayo() returns null, so TryEnterLock is the guarded form.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(ayo());
	}
	[System.Diagnostics.DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(ayo());
	}
	/// <summary>
	/// The "try" here is only the initialization check. When the lock object exists, this still
	/// blocks in Monitor.Enter until the lock is held, then returns true.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Enter(ayo());
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Releases the monitor only when ayo() is non-null, and returns whether it did.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Exit(ayo());
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Adds a reference, which creates the lock object if needed, then reports whether ayo() now
	/// returns one.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}
	[System.Diagnostics.DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ayp();
		}
	}
	/// <summary>
	/// Allocates 256 bytes for 32 slots of 8 bytes and stores only the encoded pointer. Start and
	/// end pointers are set equal, which marks an empty list. Returns 1 only if InitializeLock
	/// succeeded, otherwise 0 with nothing allocated.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static int _initatexit_m()
	{
		bool expected = true;
		int result = 0;
		if (InitializeLock() == expected)
		{
			IntPtr memory = Marshal.AllocHGlobal(256);
			th = (delegate*<void>*)_encode_pointer(memory.ToPointer());
			ti = th;
			tg = 32uL;
			result = 1;
		}
		return result;
	}
	/// <summary>
	/// Same set-up as _initatexit_m but for the app-domain list fields, and it returns 1 even when
	/// InitializeLock fails and nothing is allocated.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static int _initatexit_app_domain()
	{
		bool expected = true;
		if (InitializeLock() == expected)
		{
			IntPtr memory = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(memory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}
	/// <summary>
	/// ResolveFunctionPointer resolves method tokens against the handle returned here.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}
	/// <summary>
	/// The pointer argument carries no address: its value is cast to int and used as a metadata
	/// method token. ResolveMethodHandle throws if the token does not name a method in this module.
	/// The result is the runtime's native entry point for that method.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Returns whatever the target window procedure returns for Msg, after it has finished handling
	/// it.
	/// </summary>
	internal static long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}
	/// <summary>
	/// The second argument is the destination capacity in characters, fixed per destination type.
	/// The return value is wcsncpy_s's: 0 on success, an error code otherwise. Example: the a.cm
	/// overload passes 51, so at most 50 characters plus the terminator fit.
	/// </summary>
	internal static int CopyString(a.cg* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 514uL, _Source, _Count);
	}
	internal static int CopyString(a.ch* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 1040uL, _Source, _Count);
	}
	internal static int CopyString(a.ci* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 2000uL, _Source, _Count);
	}
	internal static int CopyString(a.cj* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 1025uL, _Source, _Count);
	}
	internal static int CopyString(a.ck* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 257uL, _Source, _Count);
	}
	internal static int CopyString(a.cl* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 1000uL, _Source, _Count);
	}
	internal static int CopyString(a.cm* _Dest, char* _Source, ulong _Count)
	{
		return wcsncpy_s((char*)_Dest, 51uL, _Source, _Count);
	}

	internal static void InitWpfComponents()
	{
		CloudStoragePickerPaneUI.WPFUI.View.App.InitApp();
	}
	/// <summary>
	/// Creates a WPF-hosting Win32 child window at the given position and size under parent, then
	/// attaches a file-pane view picked by the version checks. The first check that returns
	/// non-zero decides the branch, so their order matters. If none matches, the last branch builds
	/// the default view.
	/// </summary>
	internal static HWND__* CreateWPFPicker(HWND__* parent, int x, int y, int width, int height, uint id, ulong uiDisplayLocations, ulong uiCapEx)
	{
		System.Windows.Interop.HwndSourceParameters hwnd = new();
		hwnd.PositionX = x;
		hwnd.PositionY = y;
		hwnd.Width = width;
		hwnd.Height = height;
		hwnd.ParentWindow = new IntPtr(parent);
		hwnd.WindowStyle = 1409286144;
		// HwndSource creates the native window here, which gives source.Handle its value for the
		// return at the end.
		var source = new HwndSource(hwnd);
		if (Is205OrBefore() != 0)
		{
			// uiDisplayLocations is cast to int before the enum cast, so only its low 32 bits
			// survive. Example: 0x100000003 becomes 3. This branch uses its own display-location
			// enum; the others share one enum.
			CloudStoragePicker.V205.WPFUI.View.FilePaneView rootVisual = new CloudStoragePicker.V205.WPFUI.View.FilePaneView(new WpfCallbackV205(parent), (CloudStoragePicker.V205.PickerDisplayLocations)(int)uiDisplayLocations, uiCapEx);
			source.RootVisual = rootVisual;
			// OnSourceInitialized runs after RootVisual is set, so the view is already attached to
			// source when it runs. Each branch then makes the view the source's keyboard input
			// site.
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor215() != 0)
		{
			var rootVisual = new CloudStoragePicker.V215.WPFUI.View.FilePaneView(new WpfCallbackV215(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor220() != 0)
		{
			var rootVisual = new CloudStoragePicker.V220.WPFUI.View.FilePaneView(new WpfCallbackV220(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor225() != 0)
		{
			var rootVisual = new CloudStoragePicker.V225.WPFUI.View.FilePaneView(new WpfCallbackV225(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor230() != 0)
		{
			var rootVisual = new CloudStoragePicker.V230.WPFUI.View.FilePaneView(new WpfCallbackV230(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor240() != 0)
		{
			var rootVisual = new CloudStoragePicker.V240.WPFUI.View.FilePane.FilePaneView(new WpfCallbackV240(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor250() != 0)
		{
			var rootVisual = new CloudStoragePickerPaneUI.V250.WPFUI.View.FilePane.FilePaneView(new WpfCallbackV250(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else
		{
			var rootVisual = new CloudStoragePickerPaneUI.WPFUI.View.FilePane.FilePaneView(new WpfCallback(parent), ((CloudStoragePicker.PickerDisplayLocations)(int)uiDisplayLocations), uiCapEx);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		// Returns the native window created by HwndSource, which the parent now holds as a child.
		return (HWND__*)source.Handle.ToPointer();
	}



	/// <summary>
	/// Builds the window the same way as CreateWPFPicker but hosts an action-pane view with a
	/// callback and a notification manager. oldVersion is read only in the first branch, where true
	/// gives the view a null manager. Every other branch always builds a manager.
	/// </summary>
	internal static HWND__* CreateActionPaneEx(HWND__* parent, int x, int y, int width, int height, uint id, IWzNotificationSvcProvider** pisp, uint pNum, [MarshalAs(UnmanagedType.U1)] bool oldVersion) 
	{
		System.Windows.Interop.HwndSourceParameters hwnd = new System.Windows.Interop.HwndSourceParameters();
		hwnd.PositionX = x;
		hwnd.PositionY = y;
		hwnd.Width = width;
		hwnd.Height = height;
		hwnd.ParentWindow = new IntPtr(parent);
		hwnd.WindowStyle = 1409286144;
		var source = new HwndSource(hwnd);
		if (Is205OrBefore() != 0)
		{
			WpfCallbackV205 wpfCallbackV205 = new WpfCallbackV205(parent);
			WpfNotificationManagerV205 notification;
			if (oldVersion)
			{
				notification = null;
			}
			else
			{
				// A null pisp always pairs with a count of 0, whatever pNum holds.
				if (pisp == null)
				{
					notification = new WpfNotificationManagerV205(parent, null, 0u);
				}
				else
				{
					notification = new WpfNotificationManagerV205(parent, pisp, pNum);
				}
			}
			CloudStoragePicker.V205.WPFUI.View.ActionPaneView rootVisual = new CloudStoragePicker.V205.WPFUI.View.ActionPaneView(wpfCallbackV205, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor215() != 0)
		{
			WpfCallbackV215 WpfCallback = new WpfCallbackV215(parent);
			WpfNotificationManagerV215 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV215(parent, null, 0u);
			}
			else
			{
				// The cast changes only the pointer's declared type for this branch's constructor;
				// the address passed stays the same.
				notification = new WpfNotificationManagerV215(parent, (DrateNex.IWzNotificationSvcProvider**)pisp, pNum);
			}
			var rootVisual = new CloudStoragePicker.V215.WPFUI.View.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor220() != 0)
		{
			WpfCallbackV220 WpfCallback = new WpfCallbackV220(parent);
			WpfNotificationManagerV220 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV220(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManagerV220(parent, pisp, pNum);
			}
			var rootVisual = new CloudStoragePicker.V220.WPFUI.View.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor225() != 0)
		{
			WpfCallbackV225 WpfCallback = new WpfCallbackV225(parent);
			WpfNotificationManagerV225 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV225(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManagerV225(parent, pisp, pNum);
			}
			var rootVisual = new CloudStoragePicker.V225.WPFUI.View.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor230() != 0)
		{
			WpfCallbackV230 WpfCallback = new WpfCallbackV230(parent);
			WpfNotificationManagerV230 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV230(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManagerV230(parent, pisp, pNum);
			}
			var rootVisual = new CloudStoragePicker.V230.WPFUI.View.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor240() != 0)
		{
			WpfCallbackV240 WpfCallback = new WpfCallbackV240(parent);
			WpfNotificationManagerV240 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV240(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManagerV240(parent, pisp, pNum);
			}
			var rootVisual = new CloudStoragePicker.V240.WPFUI.View.ActionPane.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else if (IsQuavoTor250() != 0)
		{
			WpfCallbackV250 WpfCallback = new WpfCallbackV250(parent);
			WpfNotificationManagerV250 notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManagerV250(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManagerV250(parent, pisp, pNum);
			}
			var rootVisual = new CloudStoragePickerPaneUI.V250.WPFUI.View.ActionPane.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		else
		{
			// Default branch, reached when every version check returned 0. It follows the same
			// null-pisp rule as the branches above.
			WpfCallback WpfCallback = new WpfCallback(parent);
			WpfNotificationManager notification;
			if (pisp == null)
			{
				notification = new WpfNotificationManager(parent, null, 0u);
			}
			else
			{
				notification = new WpfNotificationManager(parent, pisp, pNum);
			}

			var rootVisual = new CloudStoragePickerPaneUI.WPFUI.View.ActionPane.ActionPaneView(WpfCallback, notification);
			source.RootVisual = rootVisual;
			rootVisual.OnSourceInitialized();
			((IKeyboardInputSink)source).KeyboardInputSite = (IKeyboardInputSite)rootVisual;
		}
		return (HWND__*)source.Handle.ToPointer();
	}

	/// <summary>
	/// Passes oldVersion false, so even the first branch gets a notification manager.
	/// </summary>
	internal static HWND__* CreateActionPane(HWND__* parent, int x, int y, int width, int height, uint id, IWzNotificationSvcProvider** pisp, uint pNum)
	{
		return CreateActionPaneEx(parent, x, y, width, height, id, pisp, pNum, false);
	}

	/// <summary>
	/// Passes no providers and oldVersion true. The first branch then gets no manager; the other
	/// branches get a manager built with null and 0.
	/// </summary>
	internal static HWND__* CreateActionPane19(HWND__* parent, int x, int y, int width, int height, uint id)
	{
		return CreateActionPaneEx(parent, x, y, width, height, id, null, 0, true);
	}


	/// <summary>
	/// langid is used as a Windows locale identifier. Example: 0x0409 gives en-US. Only the calling
	/// thread's UI culture changes. An identifier .NET does not know makes CultureInfo throw
	/// CultureNotFoundException.
	/// </summary>
	internal static void SetWPFUILanguage(ushort langid)
	{
		System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo((int)langid);
	}

	/// <summary>
	/// Stores the container address in the first 8 bytes; GetAuxContainer reads the same slot back.
	/// </summary>
	internal static std._Aux_cont* InitAuxCont(std._Aux_cont* pThis, std._Container_base_aux* _Pcont)
	{
		*(long*)pThis = (long)_Pcont;
		return pThis;
	}
	internal static std._Container_base_aux* GetAuxContainer(std._Aux_cont* pThis)
	{
		return (std._Container_base_aux*)*(long*)pThis;
	}
	internal static std._Container_base_aux* InitContainerBaseAux(std._Container_base_aux* pThis)
	{
		return pThis;
	}
	internal static void DestroyContainerBaseAux(std._Container_base_aux* pThis)
	{
	}
	/// <summary>
	/// A zeroed slot makes HasContainer return false until AdoptContainer fills it.
	/// </summary>
	internal static std._Iterator_base_aux* InitIteratorBaseAux(std._Iterator_base_aux* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}
	/// <summary>
	/// Copies the value held in the container's first 8 bytes, not the container's own address.
	/// IteratorEquals and HasContainer compare that copied value.
	/// </summary>
	internal static void AdoptContainer(std._Iterator_base_aux* pThis, std._Container_base_aux* _Pcont)
	{
		*(long*)pThis = *(long*)_Pcont;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorEquals(std._Iterator_base_aux* pThis, std._Iterator_base_aux* _Other)
	{
		return (byte)((*(long*)pThis == *(long*)_Other) ? 1 : 0) != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasContainer(std._Iterator_base_aux* pThis)
	{
		return (byte)((*(long*)pThis == 0) ? 0 : 1) != 0;
	}
	/// <summary>
	/// Allocates nothing and returns _Where unchanged. The two-argument delete that follows frees
	/// nothing.
	/// </summary>
	internal static void* @new(ulong __unnamed000, void* _Where)
	{
		return _Where;
	}
	internal static void delete(void* __unnamed000, void* __unnamed001)
	{
	}
	/// <summary>
	/// Frees the block whose address is in pThis's first 8 bytes but does not zero that slot.
	/// </summary>
	internal static void FreeContainerProxy(std.iy* pThis)
	{
		delete((void*)*(long*)pThis);
	}
	/// <summary>
	/// Allocates an 8-byte proxy, writes pThis into it, then writes the proxy's address into
	/// pThis's first 8 bytes, linking the two both ways. A null allocation leaves 0 in pThis. The
	/// finally path runs only if an exception escapes, and its two-argument delete resolves to the
	/// overload that does nothing.
	/// </summary>
	internal static std.iy* AllocContainerProxy(std.iy* pThis, std.iv* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* proxy;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(long*)memory = (long)pThis;
				proxy = (std._Aux_cont*)memory;
			}
			else
			{
				proxy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, memory);
			}
		}
		*(long*)pThis = (long)proxy;
		return pThis;
	}
	internal static void FreeContainerProxy(std.iz* pThis)
	{
		delete((void*)*(long*)pThis);
	}
	internal static std.iv* InitAllocator(std.iv* pThis)
	{
		return pThis;
	}
	[SpecialName]
	internal static std.iv* InitAllocator(std.iv* pThis, std.iv* __unnamed000)
	{
		return pThis;
	}
	/// <summary>
	/// Returns one fixed limit that does not depend on pThis; the std.iv overload below returns the
	/// same value.
	/// </summary>
	internal static ulong MaxSize(std.it* pThis)
	{
		return 461168601842738790uL;
	}
	/// <summary>
	/// Same steps as the std.iy overload, applied to a std.iz owner.
	/// </summary>
	internal static std.iz* AllocContainerProxy(std.iz* pThis, std.iv* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* proxy;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(long*)memory = (long)pThis;
				proxy = (std._Aux_cont*)memory;
			}
			else
			{
				proxy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, memory);
			}
		}
		*(long*)pThis = (long)proxy;
		return pThis;
	}
	/// <summary>
	/// The count argument is ignored; delete frees the block whatever its length.
	/// </summary>
	internal static void Deallocate(std.iv* pThis, std.hr* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}
	internal static void Deallocate(std.ja* pThis, std._Aux_cont* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Moves the iterator by _Off through bbb, which gets the same address under another pointer
	/// type; _Off may be negative.
	/// </summary>
	internal static std.iu* AdvanceIterator(std.iu* pThis, long _Off)
	{
		bbb((std.iq*)pThis, _Off);
		return pThis;
	}
	/// <summary>
	/// Zeroes the first 8 bytes and returns the same pointer; the std.jc overload does the same.
	/// </summary>
	internal static std.jb* ResetPointer(std.jb* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}
	internal static std.jc* ResetPointer(std.jc* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}
	internal static ulong MaxSize(std.iv* pThis)
	{
		return 461168601842738790uL;
	}
	internal static std.ja* ConvertAllocator(std.ja* pThis, std.iv* __unnamed000)
	{
		return pThis;
	}
	/// <summary>
	/// Reads the element pointer stored at _It; the two-argument overload below does the same and
	/// ignores its tag.
	/// </summary>
	internal static std.hr* Unwrap(std.hr** _It)
	{
		return (std.hr*)*(long*)_It;
	}
	/// <summary>
	/// The tag helpers here and below read no state; they only return a tag value.
	/// </summary>
	internal static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* pThis, std.hr** _Iter1, std.hr** _Iter2)
	{
		return pThis;
	}
	internal static std._Swap_move_tag SwapMoveTag(std.hr** _It1)
	{
		std._Swap_move_tag result = default;
		return result;
	}
	internal static std._Nonscalar_ptr_iterator_tag PointerCategory(std.hr** _It1, std.hr** _It2)
	{
		std._Nonscalar_ptr_iterator_tag result = default;
		return result;
	}
	/// <summary>
	/// Builds a copy of _Val at _Ptr through bmp. A null _Ptr skips construction without error. If
	/// bmp throws, the finally path calls the two-argument delete, which does nothing, so _Ptr's
	/// memory is left as it was.
	/// </summary>
	internal static void Construct(std.iv* pThis, std.hr* _Ptr, std.hr* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				bmp(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}
	/// <summary>
	/// Calls bmq on the element; the memory at _Ptr stays allocated.
	/// </summary>
	internal static void Destroy(std.iv* pThis, std.hr* _Ptr)
	{
		bmq(_Ptr);
	}
	internal static std.hr* Unwrap(std.hr** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return (std.hr*)*(long*)_It;
	}
	internal static void Construct(std.hr* _Ptr, std.hr* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				bmp(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}
	internal static void Destroy(std.hr* _Ptr)
	{
		bmq(_Ptr);
	}
	/// <summary>
	/// Same bit-0 rule as DeleteFacNode: bmq always runs, and memory is freed only when __flags has
	/// bit 0 set.
	/// </summary>
	internal static void* DeleteString(std.hr* pThis, uint __flags)
	{
		bmq(pThis);
		if ((__flags & 1) != 0)
		{
			delete((void*)pThis);
		}
		return (void*)pThis;
	}
	/// <summary>
	/// Swap and SwapValues both hand the two pointers straight to bmu.
	/// </summary>
	internal static void Swap(std.hr* _Left, std.hr* _Right)
	{
		bmu(_Left, _Right);
	}
	internal static void SwapValues(std.hr* _Left, std.hr* _Right)
	{
		bmu(_Left, _Right);
	}



	/// <summary>
	/// Creates a normal GCHandle, which keeps value reachable until FreeDownloadListHandle runs,
	/// and stores its address in the first 8 bytes of s. Each list type below, including the V205
	/// set, follows this pattern.
	/// </summary>
	internal static kq* AllocDownloadListHandle(kq* s, DownloadList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	/// <summary>
	/// Must run once for each Alloc on the same slot, or the list stays reachable. The slot is
	/// zeroed afterwards.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeDownloadListHandle(kq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	/// <summary>
	/// Replaces the handle's target; no new handle is made and s keeps the same stored pointer.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static kq* SetDownloadList(kq* s, DownloadList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	/// <summary>
	/// Get and To have identical bodies. Each returns null for a null target and throws
	/// InvalidCastException if the target is some other type.
	/// </summary>
	internal static DownloadList GetDownloadList(kq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (DownloadList)((GCHandle)value).Target;
	}

	internal static DownloadList ToDownloadList(kq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (DownloadList)((GCHandle)value).Target;
	}


	/// <summary>
	/// Same handle pattern for UploadList. This type has Alloc, Free, Get and To, but no Set
	/// method.
	/// </summary>
	internal static kr* AllocUploadListHandle(kr* s, UploadList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeUploadListHandle(kr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	internal static UploadList GetUploadList(kr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (UploadList)((GCHandle)value).Target;
	}

	internal static UploadList ToUploadList(kr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (UploadList)((GCHandle)value).Target;
	}

	/// <summary>
	/// Same handle pattern for SharedList, with a Set method that swaps the target.
	/// </summary>
	internal static ks* AllocSharedListHandle(ks* s, SharedList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeSharedListHandle(ks* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static ks* SetSharedList(ks* s, SharedList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	internal static SharedList GetSharedList(ks* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (SharedList)((GCHandle)value).Target;
	}

	internal static SharedList ToSharedList(ks* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (SharedList)((GCHandle)value).Target;
	}

	/// <summary>
	/// Same handle pattern for RenameList.
	/// </summary>
	internal static kt* AllocRenameListHandle(kt* s, RenameList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeRenameListHandle(kt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static kt* SetRenameList(kt* s, RenameList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	internal static RenameList GetRenameList(kt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (RenameList)((GCHandle)value).Target;
	}

	internal static RenameList ToRenameList(kt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (RenameList)((GCHandle)value).Target;
	}

	/// <summary>
	/// Same handle pattern for MoveCopyList; its Set method appears further down.
	/// </summary>
	internal static ku* AllocMoveCopyListHandle(ku* s, MoveCopyList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeMoveCopyListHandle(ku* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	internal static MoveCopyList GetMoveCopyList(ku* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (MoveCopyList)((GCHandle)value).Target;
	}

	internal static MoveCopyList ToMoveCopyList(ku* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (MoveCopyList)((GCHandle)value).Target;
	}

	/// <summary>
	/// Fills a V215 WzCloudItem4 from the picker's creator, auth id and nickname plus the entry.
	/// The EldaRex overload further down does the same through a different native routine.
	/// </summary>
	internal static void FillCloudItem(CloudStoragePicker.Picker picker, CloudStorageService.ICloudEntry entry, [MarshalAs(UnmanagedType.U1)] bool folder_content, DrateNex.WzCloudItem4* item)
	{
		// The three picker properties are read at the moment of the call and passed with the entry
		// to bfa, which fills item.
		bfa(picker.PickerCreatorId, picker.PickerAuthId, picker.AuthNickName, entry, folder_content, item);
	}
	/// <summary>
	/// Copies the null-terminated wide string at id. If it ends with the four characters backslash,
	/// star, dot, star, they are removed and folder_content is set to true. Example: "Docs\*.*"
	/// gives "Docs" and true; "a.txt" gives "a.txt" and false; a null id gives null and false. A
	/// null folder_content is allowed and skipped.
	/// </summary>
	internal static string ParseCloudPath(char* id, bool* folder_content)
	{
		string path;
		bool folder;
		if (id == null)
		{
			path = null;
			folder = false;
		}
		else
		{
			path = new string(id);
			// String.EndsWith(string) compares using the current culture.
			folder = path.EndsWith("\\*.*");
			if (folder) path = path.Remove(path.Length - 4);
		}
		if (folder_content != null) *folder_content = folder;
		return path;
	}
	/// <summary>
	/// Reuses bna by casting the list pointer, which relies on this list starting with the same
	/// 8-byte pointer and 32-bit field that bna clears.
	/// </summary>
	internal static void ReleaseRangeDownloadList(EldaRex.WXFRangeDownloadList3* list)
	{
		bna((EldaRex.WXFDownloadList4*)list);
	}







	/// <summary>
	/// Replaces the MoveCopyList target in place, like the other Set methods.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static ku* SetMoveCopyList(ku* s, MoveCopyList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	/// <summary>
	/// The V205 list bridges below repeat the same Alloc/Free/Set/Get/To rules, each with its
	/// version's list type.
	/// </summary>
	internal static lq* AllocDownloadListHandleV205(lq* s, CloudStoragePicker.V205.DownloadList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeDownloadListHandleV205(lq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static lq* SetDownloadListV205(lq* s, CloudStoragePicker.V205.DownloadList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	internal static CloudStoragePicker.V205.DownloadList GetDownloadListV205(lq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.DownloadList)((GCHandle)value).Target;
	}

	internal static CloudStoragePicker.V205.DownloadList ToDownloadListV205(lq* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.DownloadList)((GCHandle)value).Target;
	}

	internal static lr* AllocUploadListHandleV205(lr* s, CloudStoragePicker.V205.UploadList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeUploadListHandleV205(lr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	internal static CloudStoragePicker.V205.UploadList GetUploadListV205(lr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.UploadList)((GCHandle)value).Target;
	}

	internal static CloudStoragePicker.V205.UploadList ToUploadListV205(lr* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.UploadList)((GCHandle)value).Target;
	}

	internal static ls* AllocSharedListHandleV205(ls* s, CloudStoragePicker.V205.SharedList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeSharedListHandleV205(ls* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static ls* SetSharedListV205(ls* s, CloudStoragePicker.V205.SharedList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	internal static CloudStoragePicker.V205.SharedList GetSharedListV205(ls* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.SharedList)((GCHandle)value).Target;
	}

	internal static CloudStoragePicker.V205.SharedList ToSharedListV205(ls* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.SharedList)((GCHandle)value).Target;
	}

	internal static lt* AllocRenameListHandleV205(lt* s, CloudStoragePicker.V205.RenameList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeRenameListHandleV205(lt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static lt* SetRenameListV205(lt* s, CloudStoragePicker.V205.RenameList value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)s);
		handle.Target = value;
		return s;
	}

	internal static CloudStoragePicker.V205.RenameList GetRenameListV205(lt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.RenameList)((GCHandle)value).Target;
	}

	internal static CloudStoragePicker.V205.RenameList ToRenameListV205(lt* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.RenameList)((GCHandle)value).Target;
	}

	internal static lu* AllocMoveCopyListHandleV205(lu* s, CloudStoragePicker.V205.MoveCopyList value)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)value);
		*(long*)s = (long)handle.ToPointer();
		return s;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeMoveCopyListHandleV205(lu* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		((GCHandle)value).Free();
		*(long*)s = 0;
	}

	internal static CloudStoragePicker.V205.MoveCopyList GetMoveCopyListV205(lu* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.MoveCopyList)((GCHandle)value).Target;
	}

	internal static CloudStoragePicker.V205.MoveCopyList ToMoveCopyListV205(lu* s)
	{
		IntPtr value = new IntPtr(*(long*)s);
		return (CloudStoragePicker.V205.MoveCopyList)((GCHandle)value).Target;
	}

	/// <summary>
	/// Same inputs as the overload above, but the item is filled through blr instead of bfa.
	/// </summary>
	internal static void FillCloudItem(CloudStoragePicker.Picker picker, CloudStorageService.ICloudEntry entry, [MarshalAs(UnmanagedType.U1)] bool folder_content, EldaRex.WzCloudItem4* item)
	{
		blr(picker.PickerCreatorId, picker.PickerAuthId, picker.AuthNickName, entry, folder_content, item);
	}
	/// <summary>
	/// Same body as ParseCloudPath, so both return the same path and flag for the same input.
	/// </summary>
	internal static string ParseCloudPathLegacy(char* id, bool* folder_content)
	{
		string path;
		bool folder;
		if (id == null)
		{
			path = null;
			folder = false;
		}
		else
		{
			path = new string(id);
			folder = path.EndsWith("\\*.*");
			if (folder) path = path.Remove(path.Length - 4);
		}
		if (folder_content != null) *folder_content = folder;
		return path;
	}
}
