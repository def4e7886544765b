/*
 * Tracks module start-up and shutdown state and keeps managed objects reachable from native memory
 * through GCHandles. Every slot helper stores a GCHandle's IntPtr as a 64-bit value at the pointer
 * it is given. Alloc methods create the handle, Set and Copy methods replace its Target, Get and
 * Read methods cast the Target back, and Free methods release it and write 0.
 * LoadNativeModuleSafely, HandleExitFailure and OnDomainUnload share moduleCount: a successful
 * increment on load is matched by one decrement either on failure or on unload, and the caller
 * that brings it to zero runs FinalizeModuleUnload. A separate lock object is reference-counted
 * through lockCount, so acquires and releases must be balanced.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// uint.MaxValue is the sentinel meaning no DllMain reason has been recorded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasDllMainReason()
    {
        return Module1.__native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// True only for reason 1; any other recorded value, or the sentinel, gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        return Module1.__native_dllmain_reason == 1U;
    }

    /// <summary>
    /// True only for reason 0, so the sentinel uint.MaxValue is never read as a detach.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        return Module1.__native_dllmain_reason == 0U;
    }

    /// <summary>
    /// Uses the same uint.MaxValue sentinel as __native_dllmain_reason, applied to the vcclrit
    /// reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasVcclritReason()
    {
        return Module1.__native_vcclrit_reason != uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanSkipNativeShutdown()
    {
        // True if no DllMain reason is recorded, if a vcclrit reason is recorded, or if the
        // DllMain reason is neither 1 nor 0. For example, reason 1 with vcclrit at uint.MaxValue
        // gives false, while reason 2 gives true. The trailing comparison with false only turns
        // the expression into the return value.
        return (Module1.__native_dllmain_reason == uint.MaxValue ||
                Module1.__native_vcclrit_reason != uint.MaxValue ||
                Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U) !=
               false;
    }

    /// <summary>
    /// Returns 0 in every case and has the same void*-to-int shape as RunExitCleanup.
    /// </summary>
    internal static unsafe int KeepExitCookieAlive(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunStartupCleanup()
    {
        // True when default-domain setup is wanted but not yet done. It is also true when native
        // setup is wanted, nativeInitialized is false and the startup state is still
        // __uninitialized; a state other than __uninitialized makes that second branch false.
        return (Module1.ShouldInitializeDefaultDomain() && !Module1.defaultDomainInitialized ||
                Module1.ShouldInitializeNative() && !Module1.nativeInitialized && Module1.__native_startup_state == Module1.__enative_startup_state.__uninitialized) != false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitialized()
    {
        return Module1.initialized;
    }

    internal static void ResetExitCounter()
    {
        Module1.exitCounter = 0;
    }

    internal static void ResetExitFlag()
    {
        Module1.exitFlag = 0;
    }

    internal static void ClearPendingExit()
    {
        Module1.pendingExit = false;
    }

    /// <summary>
    /// Each of the four progress fields is reset on its own, so resetting one leaves the other
    /// three unchanged.
    /// </summary>
    internal static void ResetProgressStateB()
    {
        Module1.progressStateB = RuntimeSupport.Progress.State.NotStarted;
    }

    internal static void ResetProgressStateM()
    {
        Module1.progressStateM = RuntimeSupport.Progress.State.NotStarted;
    }

    internal static void ResetProgressStateV()
    {
        Module1.progressStateV = RuntimeSupport.Progress.State.NotStarted;
    }

    internal static void ResetProgressStateI()
    {
        Module1.progressStateI = RuntimeSupport.Progress.State.NotStarted;
    }

    /// <summary>
    /// The message is written into the slot before InitializeDefaultAppDomain runs. If that call
    /// fails, a later GetHandleMessage on the same slot reports this stage instead of the generic
    /// load message.
    /// </summary>
    internal static unsafe void ReportDefaultAppDomainLoadFailure(RuntimeSupport.LanguageSupport* r)
    {
        Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.InitializeDefaultAppDomain();
    }

    /// <summary>
    /// Same pattern as ReportDefaultAppDomainLoadFailure. The stage message is stored first, then
    /// OnDomainUnload is handed to RegisterUnloadHandler.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void ReportUnloadRegistrationFailure(RuntimeSupport.LanguageSupport* r)
    {
        Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterUnloadHandler(new EventHandler(Module1.OnDomainUnload));
    }

    internal static void InvokeAppExitCallback()
    {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Steps run in a fixed order: the exit callback, then clearing defaultDomainInitialized, then
    /// CRT teardown. _cexit runs only if crtStarted is set. Resetting __native_startup_state to
    /// __uninitialized afterwards lets ShouldRunStartupCleanup treat native setup as not done
    /// again.
    /// </summary>
    internal static unsafe int RunExitCleanup(void* cookie)
    {
        Module1._exit_callback();
        Module1.defaultDomainInitialized = false;
        if (Module1.crtStarted)
        {
            Module1._cexit();
            Module1.__native_startup_state = Module1.__enative_startup_state.__uninitialized;
            Module1.crtStarted = false;
        }
        Module1.nativeInitialized = false;
        return 0;
    }

    /// <summary>
    /// Handler passed to RegisterUnloadHandler. It runs the app-exit work at most once, and only
    /// after exitCounter has become nonzero.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // Interlocked.Exchange sets exitFlag to 1 and returns the old value. Only the caller that
        // saw 0 goes on, even if several unload events race.
        if (Module1.exitCounter != 0 && Interlocked.Exchange(ref Module1.exitFlag, 1) == 0)
        {
            // Whether this was the last module is decided before the callback runs. For example,
            // moduleCount 2 becomes 1, the callback runs, and finalization is skipped; moduleCount
            // 1 becomes 0 and FinalizeModuleUnload follows.
            bool flag = Interlocked.Decrement(ref Module1.moduleCount) == 0;
            Module1._app_exit_callback();
            if (flag)
            {
                Module1.FinalizeModuleUnload();
            }
        }
    }

    /// <summary>
    /// Undoes the moduleCount increment made by LoadNativeModuleSafely and runs the app-exit
    /// callback. It finalizes when the count reaches zero. A failure during this cleanup is
    /// rethrown together with the original load exception.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void HandleExitFailure(RuntimeSupport.LanguageSupport* r, Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref Module1.moduleCount) == 0;
            Module1.InvokeAppExitCallback();
            if (flag)
            {
                Module1.FinalizeModuleUnload();
            }
        }
        catch (Exception lastExceptionDetails)
        {
            Module1.ThrowNestedModuleLoadException(innerException, lastExceptionDetails);
        }
        catch
        {
            // This catch receives throws that are not System.Exception, so there are no details to
            // pass and null is used.
            Exception lastExceptionDetails2 = null;
            Module1.ThrowNestedModuleLoadException(innerException, lastExceptionDetails2);
        }
    }

    /// <summary>
    /// Sets the generic load message, counts the module, then calls LoadNativeModule. On any
    /// failure it rolls back the count, if one was taken, and throws with whatever message the slot
    /// holds at that moment.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadNativeModuleSafely(RuntimeSupport.LanguageSupport* r)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Module1.SetHandleMessage((NativeHandle*)r, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in a finally block of a constrained region, so the increment
                // and setting flag are not split by an asynchronous abort. flag then tells exactly
                // whether a rollback is owed.
                Interlocked.Increment(ref Module1.moduleCount);
                flag = true;
            }
            Module1.LoadNativeModule(r);
        }
        catch (Exception loadException)
        {
            // Roll back only when the increment really happened; decrementing without it would
            // unbalance moduleCount.
            if (flag)
            {
                Module1.HandleExitFailure(r, loadException);
            }
            // A stage helper may have replaced the message, so the text reported is the last stage
            // reached, not necessarily the generic one.
            Module1.ThrowModuleLoadException(Module1.GetHandleMessage((NativeHandle*)r), loadException);
        }
        catch
        {
            if (flag)
            {
                Module1.HandleExitFailure(r, null);
            }
            Module1.ThrowModuleLoadException(Module1.GetHandleMessage((NativeHandle*)r), (Exception)null);
        }
    }

    /// <summary>
    /// The same pointer is used as a NativeHandle slot holding an empty handle. It must be released
    /// with FreeNativeContext.
    /// </summary>
    internal unsafe static RuntimeSupport.LanguageSupport* AllocateNativeContext(RuntimeSupport.LanguageSupport* r)
    {
        Module1.AllocEmptyHandle((NativeHandle*)r);
        return r;
    }

    internal unsafe static void FreeNativeContext(RuntimeSupport.LanguageSupport* r)
    {
        Module1.FreeHandle((NativeHandle*)r);
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target. The slot can be given a target
    /// later through SetHandleMessage without reallocating.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static NativeHandle* AllocEmptyHandle(NativeHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    /// <summary>
    /// After Free the slot is set to 0, so a cleared slot is visible as zero in native memory.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(NativeHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// GCHandle is a struct copy, but setting Target writes to the runtime's handle table. Every
    /// reader of the same slot sees the new string.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static NativeHandle* SetHandleMessage(NativeHandle* r, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = t;
        return r;
    }

    /// <summary>
    /// The cast requires the target to be a string or null; any other target type throws
    /// InvalidCastException.
    /// </summary>
    internal unsafe static string GetHandleMessage(NativeHandle* r)
    {
        return (string)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// A zero lockHandle yields null. Otherwise the stored IntPtr is rebuilt into a GCHandle and
    /// returned boxed as a ValueType.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetHandleValue()
    {
        object result;
        if (Module1.lockHandle == 0)
            result = null;
        else
            result = GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle));

        return (ValueType)result;
    }

    /// <summary>
    /// lockHandle is zeroed before StoreLockHandle runs, the same order AcquireLockHandle uses when
    /// it creates the lock object.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void SetHandleValue(object value)
    {
        Module1.lockHandle = 0L;
        Module1.StoreLockHandle(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLockHandleAllocated()
    {
        return Module1.GetLockObject() != null;
    }

    /// <summary>
    /// Reference-counted creation. The first caller stores a new object and sets lockCount to 0,
    /// and every caller then adds one. Three acquires leave lockCount at 3, and the lock object is
    /// freed only after three releases.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void AcquireLockHandle()
    {
        if (!Module1.IsLockHandleAllocated())
        {
            object inValue = new object();
            Module1.lockHandle = 0L;
            Module1.StoreLockHandle(inValue);
            Module1.lockCount = 0;
        }
        Module1.lockCount++;
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockHandle()
    {
        // Same steps as ReleaseLockCounter. Each call must match one AcquireLockHandle or
        // TryAcquireLock, because the object is freed when the count reaches 0.
        Module1.lockCount--;
        if (Module1.lockCount == 0)
        {
            Module1.FreeLockHandle();
        }
    }

    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Requires an existing lock object; TryEnterLock is the variant that checks first.
        Monitor.Enter(Module1.GetLockObject());
    }

    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(Module1.GetLockObject());
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryEnterLock()
    {
        // Returns false without blocking when no lock object exists. Otherwise it waits until the
        // monitor is taken and returns true.
        bool result = false;
        if (Module1.IsLockHandleAllocated())
        {
            Monitor.Enter(Module1.GetLockObject());
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryExitLock()
    {
        // Monitor.Exit must run on the thread that entered, or it throws
        // SynchronizationLockException.
        bool result = false;
        if (Module1.IsLockHandleAllocated())
        {
            Monitor.Exit(Module1.GetLockObject());
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryAcquireLock()
    {
        // Always raises lockCount, then reports whether a lock object exists. The caller owes one
        // release whatever the result.
        Module1.AcquireLockHandle();
        return Module1.IsLockHandleAllocated();
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockCounter()
    {
        Module1.lockCount--;
        if (Module1.lockCount == 0)
        {
            Module1.FreeLockHandle();
        }
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        // When the lock is obtained, 256 unmanaged bytes are reserved for the exit list. Begin and
        // end start at the same encoded pointer, meaning the list is empty. 32 entries is 256
        // divided by 8-byte pointers. Returns 1 on success and 0 otherwise.
        bool flag = true;
        int result = 0;
        if (Module1.TryAcquireLock() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            void* unsafeValue = (delegate*<void>*)_encode_pointer((void*)intPtr);
            Module1.onExitBegin = unsafeValue;
            Module1.onExitEnd = unsafeValue;
            Module1.exitListSize = 32UL;
            result = 1;
        }
        return result;
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        // Same setup as _initatexit_m for the app-domain exit list, except that 1 is returned even
        // when the lock step reports false.
        bool flag = true;
        if (Module1.TryAcquireLock() == flag)
        {
            IntPtr hglobal = Marshal.AllocHGlobal(256);
            void* ptr = (delegate*<void>*)_encode_pointer((void*)hglobal);
            Module1.__onexitbegin_app_domain = ptr;
            Module1.__onexitend_app_domain = ptr;
            Module1.__exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The handle belongs to the module that defines RuntimeSupport.ThisModule, so tokens are
        // resolved against this module's metadata.
        return typeof(RuntimeSupport.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
        return (delegate*<void*>)moduleHandle.ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer().ToPointer();
    }

    /// <summary>
    /// Same free-then-zero pattern as FreeHandle, applied to a callback slot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeCloudCallbackHandle(NativeGcHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// Gives the same result as GetCloudCallback: the slot's target cast to DrateNex.CloudCallback.
    /// </summary>
    internal unsafe static DrateNex.CloudCallback ReadCloudCallbackHandle(NativeGcHandle* r)
    {
        return (DrateNex.CloudCallback)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// The handle keeps the picker reachable from native memory until FreePickerHandle runs.
    /// </summary>
    internal unsafe static PickerHandle* AllocPickerHandle(PickerHandle* r, CloudStoragePicker.V205.Picker unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreePickerHandle(PickerHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// Same pattern as AllocPickerHandle, but for a PickerCreator target.
    /// </summary>
    internal unsafe static PickerCreatorHandle* AllocPickerCreatorHandle(PickerCreatorHandle* r, CloudStoragePicker.PickerCreator unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreePickerCreatorHandle(PickerCreatorHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCallbackHandle(NativeGcHandleRef* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// The target is cast to EldaRex.CloudCallback, not to the DrateNex type; a DrateNex callback
    /// stored here would fail the cast.
    /// </summary>
    internal unsafe static EldaRex.CloudCallback GetLegacyCallback(NativeGcHandleRef* r)
    {
        return (EldaRex.CloudCallback)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// A non-null pointer that IsWindow rejects gives IntPtr.Zero. A null pointer also gives zero,
    /// since new IntPtr(null) is zero. Any other pointer is returned unchanged as an IntPtr.
    /// </summary>
    internal unsafe static IntPtr GetWindowHandleOrZero(DrateNex.CloudProviderV215* r, WindowHandle* hwnd)
    {
        if (hwnd != null && Module1.IsWindow(hwnd) == 0)
            return IntPtr.Zero;

        IntPtr intPtr = new IntPtr((void*)hwnd);
        return intPtr;
    }

    [DebuggerStepThrough]
    internal unsafe static NativeGcHandle* AllocCloudCallbackHandle(NativeGcHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    /// <summary>
    /// Allocates a second, independent handle to the same target. The source slot and r each own a
    /// handle and must each be freed.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeGcHandle* CopyCloudCallbackHandle(NativeGcHandle* r, NativeGcHandle* unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(((GCHandle)new IntPtr(*(long*)unmanagedValue)).Target);
        return r;
    }

    /// <summary>
    /// Changes the target in place, so r must already hold a handle from AllocCloudCallbackHandle
    /// or CopyCloudCallbackHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static NativeGcHandle* SetCloudCallback(NativeGcHandle* r, DrateNex.CloudCallback unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    internal unsafe static DrateNex.CloudCallback GetCloudCallback(NativeGcHandle* r)
    {
        return (DrateNex.CloudCallback)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    [DebuggerStepThrough]
    internal unsafe static PickerHandle* AllocEmptyPickerHandle(PickerHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static PickerHandle* SetPickerHandle(PickerHandle* r, CloudStoragePicker.V205.Picker unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    /// <summary>
    /// Unlike CopyCloudCallbackHandle, this reuses r's existing handle and only retargets it. r
    /// must already be allocated, and only one handle per slot needs freeing.
    /// </summary>
    internal unsafe static PickerHandle* CopyPickerHandle(PickerHandle* r, PickerHandle* unmanagedValue)
    {
        CloudStoragePicker.V205.Picker picker = (CloudStoragePicker.V205.Picker)((GCHandle)new IntPtr(*(long*)unmanagedValue)).Target;
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = picker;
        return r;
    }

    internal unsafe static CloudStoragePicker.V205.Picker GetPicker(PickerHandle* r)
    {
        return (CloudStoragePicker.V205.Picker)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Gives the same result as GetPicker.
    /// </summary>
    internal unsafe static CloudStoragePicker.V205.Picker ReadPicker(PickerHandle* r)
    {
        return (CloudStoragePicker.V205.Picker)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    [DebuggerStepThrough]
    internal unsafe static PickerCreatorHandle* AllocEmptyPickerCreatorHandle(PickerCreatorHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    /// <summary>
    /// Retargets r's existing handle to the source's creator in the same way as CopyPickerHandle,
    /// so r must already be allocated.
    /// </summary>
    internal unsafe static PickerCreatorHandle* CopyPickerCreatorHandle(PickerCreatorHandle* r, PickerCreatorHandle* unmanagedValue)
    {
        CloudStoragePicker.PickerCreator creator = (CloudStoragePicker.PickerCreator)((GCHandle)new IntPtr(*(long*)unmanagedValue)).Target;
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = creator;
        return r;
    }

    internal unsafe static CloudStoragePicker.PickerCreator ReadPickerCreator(PickerCreatorHandle* r)
    {
        return (CloudStoragePicker.PickerCreator)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    internal unsafe static CloudStoragePicker.PickerCreator GetPickerCreator(PickerCreatorHandle* r)
    {
        return (CloudStoragePicker.PickerCreator)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Allocates a handle already pointing at the string. It pairs with FreeHandle, and
    /// SetHandleMessage can retarget it later.
    /// </summary>
    internal unsafe static NativeHandle* AllocMessageHandle(NativeHandle* r, string unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    internal unsafe static string GetMessageHandle(NativeHandle* r)
    {
        return (string)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// A null pointer gives null. Otherwise the null-terminated text is split on ';' with empty
    /// entries dropped: "*.txt;;*.doc;" gives ["*.txt", "*.doc"], and ";;" gives an empty array.
    /// </summary>
    internal unsafe static string[] SplitFilterList(char* filter)
    {
        string[] result;
        if (filter == null)
            result = null;
        else
            result = new string(filter).Split(new char[] { Convert.ToChar(';') }, StringSplitOptions.RemoveEmptyEntries);
        return result;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeDownloadListHandle(DownloadListHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeUploadListHandle(UploadListHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeSharedListHandle(SharedListHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeItemHandle(ItemHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeTokenHandle(MoveCopyListSlot* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// A null link pointer is passed on as a null string. Any exception is handed to
    /// ReportCloudError and the method returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryIsSharedLinkAllowed(DrateNex.CloudProviderV215* r, char* pwszSharedLink)
    {
        try
        {
            string pwszSharedLink2;
            if (pwszSharedLink == null)
            {
                pwszSharedLink2 = null;
            }
            else
            {
                pwszSharedLink2 = new string(pwszSharedLink);
            }
            return CloudStoragePicker.PickerManager.Instance.EDPCheckSharedLinkAllowed(pwszSharedLink2);
        }
        catch (Exception lastExceptionDetails)
        {
            Module1.ReportCloudError(r, lastExceptionDetails);
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool ShowDownloadDialog(
        DrateNex.CloudProviderV215* r,
        DrateNex.WXFDownloadList4* pIncludeItemList,
        DrateNex.WXFDownloadList4* pExcludeItemList,
        char* pwszDestPath,
        WindowHandle* parent,
        char* pwszTitle,
        char* pwszBtnText,
        [MarshalAs(UnmanagedType.U1)] bool usePaths,
        [MarshalAs(UnmanagedType.U1)] bool filesOnly,
        [MarshalAs(UnmanagedType.U1)] bool recurseFolders,
        [MarshalAs(UnmanagedType.U1)] bool fullFaths,
        [MarshalAs(UnmanagedType.U1)] bool overwrite,
        [MarshalAs(UnmanagedType.U1)] bool silentMode,
        [MarshalAs(UnmanagedType.U1)] bool showProgress,
        int filenotexistaction,
        char* pwszIncludeFilter,
        char* pwszExcludeFilter)
    {
        // Only the two list pointers are reinterpreted as CloudDownloadList; every other argument
        // is forwarded unchanged to ShowDownloadDialogCore.
        return Module1.ShowDownloadDialogCore(r, (DrateNex.CloudDownloadList*)pIncludeItemList, (DrateNex.CloudDownloadList*)pExcludeItemList, pwszDestPath, parent, pwszTitle, pwszBtnText, usePaths, filesOnly, recurseFolders, fullFaths, overwrite, silentMode, showProgress, filenotexistaction, pwszIncludeFilter, pwszExcludeFilter);
    }

    /// <summary>
    /// Returns false without reading any argument; pcchwLen is not written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RejectAuthData(
        DrateNex.CloudProviderV215* r,
        void* hData,
        char* pwszAuthId,
        char* pwszXML,
        ulong* pcchwLen)
    {
        return false;
    }

    /// <summary>
    /// Returns false without reading any argument or showing anything for parent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RejectAuthRequest(
        DrateNex.CloudProviderV215* r,
        WindowHandle* parent,
        char* pwszAuthId,
        char* pwszXML,
        void* hData)
    {
        return false;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeAuthHandle(AuthHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeViewHandle(UploadListSlot* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeResultHandle(ResultHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeStateHandle(RenameListSlot2* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeScopeHandle(MoveCopyListSlot2* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    /// <summary>
    /// Starts with an empty handle; SetCultureHandle supplies the CultureInfo afterwards.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static CultureHandle* AllocCultureHandle(CultureHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCultureHandle(CultureHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static CultureHandle* SetCultureHandle(CultureHandle* r, CultureInfo unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    /// <summary>
    /// Returns null if no culture has been set since AllocCultureHandle.
    /// </summary>
    internal unsafe static CultureInfo GetCulture(CultureHandle* r)
    {
        return (CultureInfo)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Starts with an empty handle that SetSyncContextHandle fills later. It must be released with
    /// FreeSyncContextHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static SyncContextHandle* AllocSyncContextHandle(SyncContextHandle* r)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(null);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeSyncContextHandle(SyncContextHandle* r)
    {
        ((GCHandle)new IntPtr(*(long*)r)).Free();
        *(long*)r = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static SyncContextHandle* SetSyncContextHandle(SyncContextHandle* r, System.Threading.SynchronizationContext unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    internal unsafe static System.Threading.SynchronizationContext GetSyncContext(SyncContextHandle* r)
    {
        return (System.Threading.SynchronizationContext)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Allocates with the target already set, unlike the empty-then-set pattern used for cultures
    /// and sync contexts.
    /// </summary>
    internal unsafe static DownloadListHandle* AllocDownloadListHandle(DownloadListHandle* r, CloudStoragePicker.V205.DownloadList unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static DownloadListHandle* SetDownloadListHandle(DownloadListHandle* r, CloudStoragePicker.V205.DownloadList unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    internal unsafe static CloudStoragePicker.V205.DownloadList GetDownloadList(DownloadListHandle* r)
    {
        return (CloudStoragePicker.V205.DownloadList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Gives the same result as GetDownloadList.
    /// </summary>
    internal unsafe static CloudStoragePicker.V205.DownloadList ReadDownloadList(DownloadListHandle* r)
    {
        return (CloudStoragePicker.V205.DownloadList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Allocates a handle holding the upload list until FreeUploadListHandle releases it.
    /// </summary>
    internal unsafe static UploadListHandle* AllocUploadListHandle(UploadListHandle* r, CloudStoragePicker.V205.UploadList unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    internal unsafe static CloudStoragePicker.V205.UploadList GetUploadList(UploadListHandle* r)
    {
        return (CloudStoragePicker.V205.UploadList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Gives the same result as GetUploadList.
    /// </summary>
    internal unsafe static CloudStoragePicker.V205.UploadList ReadUploadList(UploadListHandle* r)
    {
        return (CloudStoragePicker.V205.UploadList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Allocates a handle holding the shared list; SetSharedListHandle can retarget it later.
    /// </summary>
    internal unsafe static SharedListHandle* AllocSharedListHandle(SharedListHandle* r, CloudStoragePicker.V205.SharedList unmanagedValue)
    {
        *(long*)r = (long)(IntPtr)GCHandle.Alloc(unmanagedValue);
        return r;
    }

    [DebuggerStepThrough]
    internal unsafe static SharedListHandle* SetSharedListHandle(SharedListHandle* r, CloudStoragePicker.V205.SharedList unmanagedValue)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)r);
        handle.Target = unmanagedValue;
        return r;
    }

    internal unsafe static CloudStoragePicker.V205.SharedList GetSharedList(SharedListHandle* r)
    {
        return (CloudStoragePicker.V205.SharedList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }

    /// <summary>
    /// Gives the same result as GetSharedList.
    /// </summary>
    internal unsafe static CloudStoragePicker.V205.SharedList ReadSharedList(SharedListHandle* r)
    {
        return (CloudStoragePicker.V205.SharedList)((GCHandle)new IntPtr(*(long*)r)).Target;
    }
}
