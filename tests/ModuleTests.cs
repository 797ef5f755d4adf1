/*
 * Checks Module1's load, failure and exit paths against its static state. Because that state is
 * global and tests build on an earlier load, parallel runs are switched off. MissingNativeCode
 * loads a separate copy of the library whose first native imports resolve to a library that lacks
 * them, which drives a load into its failure and clean-up paths. AddExitEntry appends raw function
 * pointers to the exit lists so that teardown order can be observed through Calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Threading;
using Xunit;

// The module's state is global: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class ModuleTests {
    /// <summary>
    /// Records the order of callbacks; each test that reads it clears it first.
    /// </summary>
    private static readonly List<int> Calls = new List<int>();
    private static void First() => Calls.Add(1);
    private static void Second() => Calls.Add(2);
    private static void Third() => Calls.Add(3);
    /// <summary>
    /// Each element holds its own position, so Calls shows the order in which elements were
    /// destroyed.
    /// </summary>
    private static void Destroy(void* element) => Calls.Add(*(int*)element);

    private static void AddExitEntry(ref delegate*<void>* end, delegate*<void> entry) {
        // The end pointer is stored encoded: it is decoded, the entry goes into that slot, and end
        // + 1 is encoded back. This needs a list created by a load, with room left at its end.
        var slot = (delegate*<void>*)Module1.DecodePointer(end);
        *slot = entry;
        end = (delegate*<void>*)Module1.EncodePointer(slot + 1);
    }

    // A fresh copy of the library whose first missingCalls native imports resolve to libc, which has none of them.
    private sealed class MissingNativeCode : AssemblyLoadContext {
        private readonly int missingCalls;
        internal int Calls;
        internal MissingNativeCode(int missingCalls) {
            this.missingCalls = missingCalls;
        }
        protected override IntPtr LoadUnmanagedDll(string name) {
            // Calls counts every native library request. With missingCalls 1, the first request
            // gets libc, so EncodePointer is not found there, and the second gets the real
            // library; the failure test expects a count of 2.
            return NativeLibrary.Load(++Calls <= missingCalls ? "libc.so.6" : Path.Combine(AppContext.BaseDirectory, "libbackend_native.so"));
        }
        internal Exception Load() {
            // The same assembly loaded into a new context has its own static state, so this
            // failure leaves the module used by the other tests untouched.
            var library = LoadFromAssemblyPath(typeof(Module1).Assembly.Location);
            // Running the module constructor runs StartModule. Its exception arrives wrapped in a
            // TypeInitializationException, and the inner exception is returned.
            return Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunModuleConstructor(library.ManifestModule.ModuleHandle)).InnerException;
        }
    }

    [Fact]
    public void FirstUseLoadsTheModuleOnce() {
        // Creating a wrapper is the first use of the module, which triggers its load.
        using (new MySQL.Grt.Db.MySQLRoutineGroupEditorWrapper(StandIn.CreateRoutineGroupEditor())) {
        }
        Assert.Equal(1, Module1.LoadedModuleCount);
        Assert.True(Module1.IsNativeStartupComplete());
        Assert.Equal(__scrt_native_startup_state.initialized, Module1.__scrt_current_native_startup_state);
        Assert.True(Module1.HasExitHandle());
        Assert.Equal(2, Module1.InitializationDepth);
        Assert.True(Module1.__onexitbegin_m != null && Module1.__onexitbegin_app_domain != null);
        Assert.Contains((EventHandler)Module1.OnProcessExit, CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.handlers);
    }

    [Fact]
    public void FailingStageEndsTheLoadWithItsMessageAndCause() {
        var context = new MissingNativeCode(1);
        var error = context.Load();
        Assert.Equal("CrtImplementationDetails.ModuleLoadException", error.GetType().FullName);
        Assert.Equal("The C++ module failed to load while attempting to initialize the default appdomain.\n", error.Message);
        Assert.Contains("EncodePointer", Assert.IsType<EntryPointNotFoundException>(error.InnerException).Message);
        // The count was undone: as the last module, the clean-up tore the C runtime down (_cexit).
        Assert.Equal(2, context.Calls);
    }

    [Fact]
    public void FailingCleanUpKeepsBothExceptions() {
        // Every import fails here, so the clean-up's _cexit fails too.
        var error = new MissingNativeCode(int.MaxValue).Load();
        Assert.Equal("CrtImplementationDetails.ModuleLoadExceptionHandlerException", error.GetType().FullName);
        Assert.Contains("EncodePointer", error.InnerException.Message);
        var nested = (Exception)error.GetType().GetProperty("NestedException").GetValue(error);
        Assert.Contains("_cexit", nested.Message);
    }

    [Fact]
    public void ExitRunsOnceAndALaterLoadInitializesAgain() {
        Calls.Clear();
        AddExitEntry(ref Module1.__onexitend_m, &First);
        AddExitEntry(ref Module1.__onexitend_app_domain, &Second);
        AddExitEntry(ref Module1.__onexitend_app_domain, &Third);
        // Uninitialize runs the registered OnProcessExit. Calling OnProcessExit directly
        // afterwards must not run the lists again, which is why Calls holds only three entries.
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.Uninitialize(null, EventArgs.Empty);
        Module1.OnProcessExit(null, EventArgs.Empty);
        Assert.Equal(new[] { 3, 2, 1 }, Calls);
        Assert.Equal(0, Module1.LoadedModuleCount);
        Assert.Equal(0, Module1.InitializationDepth);
        Assert.False(Module1.HasExitHandle());
        Assert.False(Module1.TryEnterInitLock());
        Assert.False(Module1.CrtInitialized);
        Assert.Equal(__scrt_native_startup_state.uninitialized, Module1.__scrt_current_native_startup_state);

        // Running StartModule directly again rebuilds the state that the exit tore down.
        Module1.StartModule();
        Assert.Equal(1, Module1.LoadedModuleCount);
        Assert.True(Module1.CrtInitialized);
        Assert.Equal(2, Module1.InitializationDepth);
    }

    [Fact]
    public void InitLockFollowsTheExitHandle() {
        var depth = Module1.InitializationDepth;
        Assert.True(Module1.EnsureExitHandle());
        Assert.True(Module1.TryEnterInitLock());
        Assert.True(Monitor.IsEntered(Module1.GetExitLockObject()));
        Assert.True(Module1.TryExitInitLock());
        Assert.False(Monitor.IsEntered(Module1.GetExitLockObject()));
        // The test expects the depth taken by EnsureExitHandle to come back to its earlier value,
        // with the handle still in place.
        Module1.ReleaseInitializationDepth();
        Assert.Equal(depth, Module1.InitializationDepth);
        Assert.True(Module1.HasExitHandle());
    }

    [Fact]
    public void NativeHelpers() {
        Calls.Clear();
        var elements = stackalloc int[] { 1, 2, 3 };
        Module1.__ehvec_dtor(elements, sizeof(int), 3, &Destroy);
        Assert.Equal(new[] { 3, 2, 1 }, Calls);

        std.exception_ptr first, copy = default;
        StandIn.CreateExceptionPtr(&first, "boom");
        // copy starts zeroed before CopyAssign. It still reads boom after first is destroyed, so
        // it holds its own reference, and once both are destroyed no exception remains live.
        std.exception_ptr.CopyAssign(&copy, &first);
        std.exception_ptr.DestroyValue(&first);
        Assert.Equal("boom", StandIn.ExceptionPtrWhat(&copy));
        std.exception_ptr.DestroyValue(&copy);
        Assert.Equal(0, StandIn.LiveExceptions());

        // These pointer values are only stored and compared, never dereferenced. The exchange
        // returns the old value and stores the new one.
        std.ccc* target = (std.ccc*)1, source = (std.ccc*)2, next = (std.ccc*)3;
        Module1.CopyCccPointer(&target, &source);
        Assert.True(Module1.ExchangeCccPointer(&target, (void**)&next) == source && target == next);
    }
}
