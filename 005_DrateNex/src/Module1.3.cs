using System;
using System.Runtime.InteropServices;

/// <summary>
/// The module's state and the parts of its runtime support, provider and picker code that the other
/// Module1 files call.
/// </summary>
internal partial class Module1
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
    internal static bool defaultDomainInitialized;
    internal static bool nativeInitialized;
    internal static bool crtStarted;
    internal static bool initialized;
    // Set while the module runs in the default appdomain, whose unload also ends the process part.
    internal static bool pendingExit;
    internal static int exitCounter;
    internal static int exitFlag;
    internal static int moduleCount;
    internal static int lockCount;
    // The start-up stages: V vtables, I native, M per process, B per appdomain.
    internal static RuntimeSupport.Progress.State progressStateB;
    internal static RuntimeSupport.Progress.State progressStateM;
    internal static RuntimeSupport.Progress.State progressStateV;
    internal static RuntimeSupport.Progress.State progressStateI;
    internal static long lockHandle;
    // The exit lists hold encoded function pointers; their begin and end are kept encoded, as void*
    // (Mono cannot load a pointer to a function pointer type).
    internal static unsafe void* onExitBegin;
    internal static unsafe void* onExitEnd;
    internal static ulong exitListSize;
    internal static unsafe void* __onexitbegin_app_domain;
    internal static unsafe void* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;
    // The WXF interface version of the host's registered picker callback.
    internal static int wxfApiVersion;

    [DllImport("msvcr90.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("msvcr90.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("msvcr90.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _cexit();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static unsafe void StartModule()
    {
        RuntimeSupport.LanguageSupport languageSupport;
        Module1.AllocateNativeContext(&languageSupport);
        try
        {
            Module1.LoadNativeModuleSafely(&languageSupport);
        }
        finally
        {
            Module1.FreeNativeContext(&languageSupport);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldInitializeDefaultDomain()
    {
        return AppDomain.CurrentDomain.IsDefaultAppDomain();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldInitializeNative()
    {
        return Module1.CanSkipNativeShutdown();
    }

    internal static void InitializeDefaultAppDomain()
    {
        Module1.defaultDomainInitialized = true;
    }

    /// <summary>
    /// Runs the start-up stages in order; the message in r names the stage that is running, so a
    /// failure reports it.
    /// </summary>
    internal static unsafe void LoadNativeModule(RuntimeSupport.LanguageSupport* r)
    {
        Module1.pendingExit = AppDomain.CurrentDomain.IsDefaultAppDomain();
        Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load during vtable initialization.\n");
        Module1.progressStateV = RuntimeSupport.Progress.State.Started;
        Module1.progressStateV = RuntimeSupport.Progress.State.Completed;
        if (Module1.ShouldInitializeDefaultDomain() && !Module1.defaultDomainInitialized)
        {
            Module1.ReportDefaultAppDomainLoadFailure(r);
        }
        if (Module1.ShouldInitializeNative() && !Module1.nativeInitialized)
        {
            Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load during native initialization.\n");
            Module1.progressStateI = RuntimeSupport.Progress.State.Started;
            if (Module1.__native_startup_state == Module1.__enative_startup_state.__initializing)
            {
                throw new InvalidOperationException("The native start-up of the module is already in progress.");
            }
            if (Module1.__native_startup_state == Module1.__enative_startup_state.__uninitialized)
            {
                Module1.__native_startup_state = Module1.__enative_startup_state.__initializing;
                Module1.__native_startup_state = Module1.__enative_startup_state.__initialized;
                Module1.crtStarted = true;
            }
            Module1.nativeInitialized = true;
            Module1.progressStateI = RuntimeSupport.Progress.State.Completed;
        }
        Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load during process initialization.\n");
        Module1.progressStateM = RuntimeSupport.Progress.State.Started;
        if (Module1._initatexit_m() == 0)
        {
            throw new OutOfMemoryException();
        }
        Module1.progressStateM = RuntimeSupport.Progress.State.Completed;
        Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load during appdomain initialization.\n");
        Module1.progressStateB = RuntimeSupport.Progress.State.Started;
        Module1._initatexit_app_domain();
        Module1.progressStateB = RuntimeSupport.Progress.State.Completed;
        Module1.ReportUnloadRegistrationFailure(r);
        Module1.exitCounter = 1;
        Module1.initialized = true;
    }

    internal static unsafe void FinalizeModuleUnload()
    {
        Module1.RunExitCleanup(null);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new RuntimeSupport.ModuleLoadException(errorMessage, innerException);
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new RuntimeSupport.ModuleLoadException(RuntimeSupport.ModuleLoadException.Nested, innerException, nestedException);
    }

    internal static void StoreLockHandle(object value)
    {
        Module1.lockHandle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    internal static object GetLockObject()
    {
        return Module1.lockHandle == 0L ? null : GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle)).Target;
    }

    internal static void FreeLockHandle()
    {
        if (Module1.lockHandle != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle)).Free();
            Module1.lockHandle = 0L;
        }
    }

    /// <summary>
    /// Adds pf to the appdomain exit list, doubling the list when it is full. 0 on success, -1 when
    /// there is no list.
    /// </summary>
    internal static unsafe int _atexit_m_appdomain(delegate*<void> pf)
    {
        bool locked = Module1.TryEnterLock();
        try
        {
            void** begin = (void**)_decode_pointer(Module1.__onexitbegin_app_domain);
            void** end = (void**)_decode_pointer(Module1.__onexitend_app_domain);
            if (begin == null)
            {
                return -1;
            }
            ulong used = (ulong)(end - begin);
            if (used >= Module1.__exit_list_size_app_domain)
            {
                Module1.__exit_list_size_app_domain *= 2UL;
                begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(Module1.__exit_list_size_app_domain * 8UL));
                end = begin + used;
                Module1.__onexitbegin_app_domain = _encode_pointer(begin);
            }
            *end = _encode_pointer(pf);
            Module1.__onexitend_app_domain = _encode_pointer(end + 1);
            return 0;
        }
        finally
        {
            if (locked)
            {
                Module1.ExitLock();
            }
        }
    }

    internal static unsafe void _app_exit_callback()
    {
        Module1.RunExitList(ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain, ref Module1.__exit_list_size_app_domain);
    }

    internal static unsafe void _exit_callback()
    {
        Module1.RunExitList(ref Module1.onExitBegin, ref Module1.onExitEnd, ref Module1.exitListSize);
    }

    /// <summary>
    /// Calls the list's functions once each, the last registered first, then frees the list and
    /// drops its reference on the lock.
    /// </summary>
    static unsafe void RunExitList(ref void* encodedBegin, ref void* encodedEnd, ref ulong size)
    {
        if (size == 0UL)
        {
            return;
        }
        void** begin = (void**)_decode_pointer(encodedBegin);
        void** end = (void**)_decode_pointer(encodedEnd);
        encodedBegin = null;
        encodedEnd = null;
        size = 0UL;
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
            Module1.ReleaseLockCounter();
        }
    }

    /// <summary>
    /// Reads the WXF interface version that the host's callback (at offset 8) supports.
    /// </summary>
    internal static unsafe void SetWxfApiVersion(DrateNex.EldaRexCloudCallback* callback)
    {
        Module1.wxfApiVersion = *(int*)((byte*)callback + 8);
    }

    /// <summary>
    /// Records the error's message in the provider's error slot (offset 16).
    /// </summary>
    internal static unsafe void ReportCloudError(DrateNex.CloudProviderV215* r, Exception ex)
    {
        NativeHandle* slot = (NativeHandle*)((byte*)r + 16);
        if (*(long*)slot == 0L)
        {
            Module1.AllocMessageHandle(slot, ex.Message);
        }
        else
        {
            Module1.SetHandleMessage(slot, ex.Message);
        }
    }

    internal static unsafe void bvl(EldaRex.CloudProvider* r, Exception ex)
    {
        Module1.ReportCloudError((DrateNex.CloudProviderV215*)r, ex);
    }

    /// <summary>
    /// Fills the native item from the picker's ids and the entry; a text longer than its field is cut.
    /// </summary>
    internal static unsafe void bsf(string creatorId, string authId, string nickName, CloudStorageService.ICloudEntry entry, bool folder_content, DrateNex.WzCloudItem4* item)
    {
        byte* p = (byte*)item;
        Module1.CopyItemText((char*)p, 2000, entry.Id);
        Module1.CopyItemText((char*)(p + 4000), 514, entry.Name);
        Module1.CopyItemText((char*)(p + 5028), 257, authId);
        Module1.CopyItemText((char*)(p + 5542), 257, nickName);
        Module1.CopyItemText((char*)(p + 6056), 51, creatorId);
        *(int*)(p + 6160) = entry.IsFolder ? 1 : 0;
        *(int*)(p + 6164) = folder_content ? 1 : 0;
        *(long*)(p + 6168) = entry.Size;
    }

    internal static unsafe void cch(string creatorId, string authId, string nickName, CloudStorageService.ICloudEntry entry, bool folder_content, EldaRex.WzCloudItem4* item)
    {
        Module1.bsf(creatorId, authId, nickName, entry, folder_content, (DrateNex.WzCloudItem4*)item);
    }

    internal static unsafe void CopyItemText(char* dest, int capacity, string value)
    {
        int length = value == null ? 0 : Math.Min(value.Length, capacity - 1);
        for (int i = 0; i < length; i++)
        {
            dest[i] = value[i];
        }
        dest[length] = '\0';
    }

    /// <summary>
    /// The ids of a native list's items; a null list has none.
    /// </summary>
    static unsafe System.Collections.Generic.List<string> ReadItemIds(DrateNex.CloudDownloadList* list)
    {
        var ids = new System.Collections.Generic.List<string>();
        if (list != null)
        {
            byte* items = (byte*)*(long*)list;
            uint count = *(uint*)((byte*)list + 8);
            for (uint i = 0; i < count; i++)
            {
                ids.Add(new string((char*)(items + i * sizeof(DrateNex.WzCloudItem4))));
            }
        }
        return ids;
    }

    /// <summary>
    /// Hands the native lists, destination, filters and options to the provider's picker (slot at
    /// offset 8): silently, or through its download dialog on the parent window. Errors are
    /// recorded on the provider and answered false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ShowDownloadDialogCore(DrateNex.CloudProviderV215* r, DrateNex.CloudDownloadList* pIncludeItemList, DrateNex.CloudDownloadList* pExcludeItemList, char* pwszDestPath, WindowHandle* parent, char* pwszTitle, char* pwszBtnText, bool usePaths, bool filesOnly, bool recurseFolders, bool fullFaths, bool overwrite, bool silentMode, bool showProgress, int filenotexistaction, char* pwszIncludeFilter, char* pwszExcludeFilter)
    {
        try
        {
            var list = new CloudStoragePicker.DownloadList
            {
                Destination = new string(pwszDestPath),
                IncludeFilters = Module1.SplitFilterList(pwszIncludeFilter),
                ExcludeFilters = Module1.SplitFilterList2(pwszExcludeFilter),
                UsePaths = usePaths,
                FilesOnly = filesOnly,
                RecurseFolders = recurseFolders,
                FullPaths = fullFaths,
                Overwrite = overwrite,
                ShowProgress = showProgress,
                FileNotExistAction = filenotexistaction
            };
            list.Items.AddRange(Module1.ReadItemIds(pIncludeItemList));
            list.ExcludedItems.AddRange(Module1.ReadItemIds(pExcludeItemList));
            var picker = (CloudStoragePicker.Picker)((GCHandle)new IntPtr(*(long*)((byte*)r + 8))).Target;
            if (silentMode)
            {
                return picker.DownloadSilent(list);
            }
            return picker.ShowDownloadDialog(list, Module1.GetWindowHandleOrZero(r, parent), pwszTitle == null ? null : new string(pwszTitle), pwszBtnText == null ? null : new string(pwszBtnText));
        }
        catch (Exception ex)
        {
            Module1.ReportCloudError(r, ex);
        }
        return false;
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace RuntimeSupport
{
    /// <summary>
    /// Thrown when a C++/CLI module fails to start; the message names the stage that failed.
    /// </summary>
    internal class ModuleLoadException : Exception
    {
        internal const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }
}
