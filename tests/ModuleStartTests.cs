/*
 * Checks the start and unload paths of two modules, the one reached through the extern alias part
 * and Module1 itself. Exit callbacks registered with _atexit_m_appdomain must run once, newest
 * first, however many times the domain-unload handler is called. A start that finds native
 * initialization still in progress must throw ModuleLoadException with a fixed message and leave
 * the module's counter unchanged. Both tests record callback order in the shared static calls
 * list, so each test clears it first.
 */
extern alias part;

using System.Collections.Generic;
using Xunit;
using PartModule = part::Module1;

public unsafe class ModuleStartTests
{
    static readonly List<string> calls = new List<string>();

    /// <summary>
    /// &amp;First makes an unmanaged function pointer to this static method, which is why the class
    /// is unsafe.
    /// </summary>
    static void First() => calls.Add("first");

    static void Second() => calls.Add("second");

    [Fact]
    public void PartUnloadRunsExitCallbacksOnceInReverse()
    {
        Assert.True(PartModule.IsNativeInitialized());
        Assert.True(PartModule.nd >= 1);
        calls.Clear();
        Assert.Equal(0, PartModule._atexit_m_appdomain(&First));
        Assert.Equal(0, PartModule._atexit_m_appdomain(&Second));
        // The second call checks that callbacks already run are not run again.
        PartModule.DomainUnload(null, null);
        PartModule.DomainUnload(null, null);
        Assert.Equal(new[] { "second", "first" }, calls);

        // A stage that fails rolls the count back and throws with that stage's message.
        PartModule.ResetModuleUninitStarted();
        // A normal start comes first, so that the failing start below begins from a started
        // module.
        PartModule.StartModule();
        int loads = PartModule.nd;
        PartModule.nc = false;
        // Leaving the start-up state at initializing makes the next StartModule fail. nd must
        // match its value from before that call.
        PartModule.__native_startup_state = PartModule.__enative_startup_state.__initializing;
        var error = Assert.Throws<RuntimeSupport.ModuleLoadException>(() => PartModule.StartModule());
        Assert.Equal("The C++ module failed to load during native initialization.\n", error.Message);
        Assert.Equal(loads, PartModule.nd);
        // The initialized state is restored so that the last StartModule succeeds and the module
        // stays usable for other tests.
        PartModule.__native_startup_state = PartModule.__enative_startup_state.__initialized;
        PartModule.StartModule();
    }

    [Fact]
    public void DrateNexUnloadRunsExitCallbacksOnceInReverse()
    {
        Assert.True(Module1.IsInitialized());
        Assert.True(Module1.moduleCount >= 1);
        calls.Clear();
        Assert.Equal(0, Module1._atexit_m_appdomain(&First));
        Assert.Equal(0, Module1._atexit_m_appdomain(&Second));
        Module1.OnDomainUnload(null, null);
        Module1.OnDomainUnload(null, null);
        Assert.Equal(new[] { "second", "first" }, calls);

        Module1.ResetExitFlag();
        Module1.StartModule();
        int loads = Module1.moduleCount;
        Module1.nativeInitialized = false;
        Module1.__native_startup_state = Module1.__enative_startup_state.__initializing;
        var error = Assert.Throws<RuntimeSupport.ModuleLoadException>(() => Module1.StartModule());
        Assert.Equal("The C++ module failed to load during native initialization.\n", error.Message);
        Assert.Equal(loads, Module1.moduleCount);
        Module1.__native_startup_state = Module1.__enative_startup_state.__initialized;
        Module1.StartModule();
    }
}
