/*
 * Holds the process-wide load and exit state of this mixed native and managed module, together
 * with the P/Invoke entry points that the editor wrappers forward to. StartModule runs as the
 * module initializer: it gives a stack LanguageSupport a native handle, hands it to
 * LoadNativeModule, and frees the handle even when loading throws. Exit work is kept in two lists
 * of function pointers, a per-process list and an app-domain list, whose begin and end pointers
 * are stored encoded. RunExitList calls a list's entries last first, frees the list and gives back
 * one level of InitializationDepth. ModuleUninitializer hooks ProcessExit and runs its registered
 * handlers in reverse order of registration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    // The host application's native code, which serves the editor back ends and the C/C++
    // runtime functions this module imports.
    internal const string NativeDll = "backend_native";

    /// <summary>
    /// A GCHandle kept as a raw pointer; StoreExitHandleObject sets it, FreeExitHandle clears it,
    /// and null means no handle is held.
    /// </summary>
    internal static unsafe void* ExitHandlePointer;
    /// <summary>
    /// Each exit list holds one level of depth, which RunExitList gives back. The tests expect 2
    /// after a load (one per list) and 0 once exit has run.
    /// </summary>
    internal static int InitializationDepth;
    /// <summary>
    /// The begin and end pointers are stored encoded and must go through DecodePointer before use.
    /// The _m list is the per-process list that _exit_callback runs.
    /// </summary>
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static ulong __exit_list_size_m;
    /// <summary>
    /// The app-domain list, run by _app_exit_callback.
    /// </summary>
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;
    // No DllMain notification is in progress: managed code is never run under the loader lock here.
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    /// <summary>
    /// Set only once per-process start-up has finished, which marks per-process teardown as still
    /// owed.
    /// </summary>
    internal static bool ProcessExitPending;
    internal static bool DomainUnloadPending;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static bool NativeStartupComplete;
    /// <summary>
    /// Set as the last step of InitializeNativeModule, so it becomes 1 only after every earlier
    /// step has returned.
    /// </summary>
    internal static int ExitHooksRegistered;
    internal static int ExitInProgressFlag;
    internal static bool IsInitialized;
    internal static CrtImplementationDetails.Progress RegistrationProgress;
    internal static CrtImplementationDetails.Progress StartupProgress;
    internal static CrtImplementationDetails.Progress TeardownProgress;
    internal static CrtImplementationDetails.Progress UnloadProgress;
    internal static bool CrtInitialized;
    /// <summary>
    /// The load tests expect 1 after a load and 0 after process-exit handling. A failed load takes
    /// its count back.
    /// </summary>
    internal static int LoadedModuleCount;

    /// <summary>
    /// Runs when the module is first used, or when RunModuleConstructor is called on it. A failure
    /// here reaches the caller as a TypeInitializationException that wraps the module's own
    /// exception.
    /// </summary>
    [ModuleInitializer]
    [SecurityCritical]
    internal static unsafe void StartModule() {
        // A stack local cannot move, so its address can be handed to the native helpers. The
        // allocation comes before the try, so FreeNativeHandle only ever runs on a slot that was
        // actually allocated.
        CrtImplementationDetails.LanguageSupport languageSupport;
        AllocateNativeHandle(&languageSupport);
        try {
            LoadNativeModule(&languageSupport);
        } finally {
            FreeNativeHandle(&languageSupport);
        }
    }
    [SecurityCritical]
    internal static unsafe void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* languageSupport) {
        // The default domain is set up first. The app-domain error message below is set only
        // afterwards, so it applies only to failures in the steps that follow it.
        InitializeDefaultAppDomain(languageSupport);
        SetLoadErrorMessage((NativeGCHandleSlot*)languageSupport, "The C++ module failed to load during appdomain initialization.\n");
        // Creates the app-domain exit list. The load test expects its begin pointer to be non-null
        // afterwards.
        _initatexit_app_domain();
        RegisterUnloadEvents(languageSupport);
        ClearExitInProgress();
        ExitHooksRegistered = 1;
    }
    [SecurityCritical]
    internal static void InitializeNativeAndPerProcess() {
        // The per-process part runs once until RunExitCallbacks clears its flags again. This
        // module has no native initializers, so native start-up only records that it is done.
        if (DefaultDomainNeedsInitialization()) {
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
            NativeStartupComplete = true;
            CrtInitialized = true;
            // Creates the per-process exit list that _exit_callback later runs.
            _initatexit_m();
            ProcessExitPending = true;
            DomainUnloadPending = true;
        }
    }
    // This module has per-process state to tear down and native code in the default domain.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanExitProcess() {
        return (true);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanUnloadDomain() {
        return (true);
    }
    [SecurityCritical]
    internal static unsafe void _exit_callback() {
        // In the exit test, entry 1 sits in this list and entries 2 and 3 sit in the app-domain
        // list, and they ran as 3, 2, 1. So the app-domain list ran first, and each list ran last
        // entry first.
        RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size_m);
    }
    [SecurityCritical]
    internal static unsafe void _app_exit_callback() {
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
    }
    // Calls the list's entries last first, frees it and gives back the depth its _initatexit_* took.
    [SecurityCritical]
    internal static unsafe void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end, ref ulong size) {
        // A null begin means the list was never created or has already been run. A second call
        // therefore does nothing and does not give back a second level of depth.
        if (begin == null) {
            return;
        }
        var first = (delegate*<void>*)DecodePointer(begin);
        // The pointer starts just past the last entry and is decremented before each call. For
        // entries A, B, C it calls C, then B, then A, and stops at first.
        for (var entry = (delegate*<void>*)DecodePointer(end); entry > first;) {
            (*(--entry))();
        }
        // The list's block is freed with Marshal.FreeHGlobal, so whatever allocates it must use
        // the matching allocator.
        Marshal.FreeHGlobal(new IntPtr(first));
        // Clearing the pointers and size lets a later load create a fresh list. The exit test
        // reloads and gets a depth of 2 again.
        begin = end = null;
        size = 0;
        ReleaseInitializationDepth();
    }
    [SecurityCritical]
    internal static unsafe void __scrt_dllmain_uninitialize_c() {
        RunExitCallbacks(null);
    }
    [SecurityCritical]
    internal static unsafe void StoreExitHandleObject(object value) {
        // A normal GCHandle keeps the value alive until FreeExitHandle frees it. The value serves
        // as the lock object that the init-lock test checks with Monitor.
        ExitHandlePointer = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }
    [SecurityCritical]
    internal static object GetExitLockObject() {
        var handle = GetExitHandleObject();
        // When no handle is stored there is no lock object, so the method returns null.
        return (handle == null ? null : ((GCHandle)handle).Target);
    }
    [SecurityCritical]
    internal static unsafe void FreeExitHandle() {
        var handle = GetExitHandleObject();
        if (handle != null) {
            ((GCHandle)handle).Free();
            // The pointer is cleared after Free so that the freed handle is never read again.
            ExitHandlePointer = null;
        }
    }
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor) {
        // The loop walks backwards from one element past the end. With three 4-byte ints the first
        // step lands on the third element, then the second, then the first, so destructor sees 3,
        // 2, 1. A count of 0 calls nothing.
        for (var element = (byte*)ptr + size * count; count > 0; count--) {
            element -= size;
            destructor(element);
        }
    }

    [DllImport(NativeDll)] internal static extern unsafe void* EncodePointer(void* ptr);
    [DllImport(NativeDll)] internal static extern unsafe void* DecodePointer(void* ptr);
    [DllImport(NativeDll)] internal static extern void _cexit();
    [DllImport(NativeDll)] internal static extern unsafe void __ExceptionPtrCopy(void* dest, void* source);
    [DllImport(NativeDll)] internal static extern unsafe void __ExceptionPtrDestroy(void* ptr);

    [DllImport(NativeDll)] internal static extern unsafe void BaseEditorWrapper_release_native_editor(void* editor);
    /// <summary>
    /// Each bool is marshalled as one byte (U1), matching a one-byte C++ bool rather than the
    /// default four-byte Win32 BOOL.
    /// </summary>
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_set_left_mandatory(RelationshipEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool flag);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool RelationshipEditorWrapper_get_left_mandatory(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_set_right_mandatory(RelationshipEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool flag);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool RelationshipEditorWrapper_get_right_mandatory(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_set_to_many(RelationshipEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool flag);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool RelationshipEditorWrapper_get_to_many(RelationshipEditorBE* editor);
    /// <summary>
    /// The native VisibilityType is returned by value. RelationshipVisibilityType declares the same
    /// three names in the same order, so their numbers line up.
    /// </summary>
    [DllImport(NativeDll)] internal static extern unsafe RelationshipEditorBE.VisibilityType RelationshipEditorWrapper_get_visibility(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_set_visibility(RelationshipEditorBE* editor, RelationshipEditorBE.VisibilityType visibility);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_open_editor_for_left_table(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_open_editor_for_right_table(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool RelationshipEditorWrapper_get_is_identifying(RelationshipEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void RelationshipEditorWrapper_set_is_identifying(RelationshipEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool identifying);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLRoutineEditorWrapper_load_routine_sql(MySQLRoutineEditorBE* editor);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool MySQLSchemaEditorWrapper_refactor_possible(MySQLSchemaEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLSchemaEditorWrapper_refactor_catalog(MySQLSchemaEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLViewEditorWrapper_load_view_sql(MySQLViewEditorBE* editor);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool MySQLTableEditorWrapper_engine_supports_foreign_keys(MySQLTableEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLTableEditorWrapper_set_partition_count(MySQLTableEditorBE* editor, int count);
    [DllImport(NativeDll)] internal static extern unsafe int MySQLTableEditorWrapper_get_partition_count(MySQLTableEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLTableEditorWrapper_set_subpartition_count(MySQLTableEditorBE* editor, int count);
    [DllImport(NativeDll)] internal static extern unsafe int MySQLTableEditorWrapper_get_subpartition_count(MySQLTableEditorBE* editor);
    /// <summary>
    /// Returns the native tree pointer itself. The table test expects each get_partitions call to
    /// produce a new wrapper around it.
    /// </summary>
    [DllImport(NativeDll)] internal static extern unsafe MySQLTablePartitionTreeBE* MySQLTableEditorWrapper_get_partitions(MySQLTableEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLTableEditorWrapper_set_explicit_partitions(MySQLTableEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool flag);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLTableEditorWrapper_set_explicit_subpartitions(MySQLTableEditorBE* editor, [MarshalAs(UnmanagedType.U1)] bool flag);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool MySQLTableEditorWrapper_get_explicit_partitions(MySQLTableEditorBE* editor);
    [DllImport(NativeDll)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool MySQLTableEditorWrapper_get_explicit_subpartitions(MySQLTableEditorBE* editor);
    [DllImport(NativeDll)] internal static extern unsafe void MySQLTableEditorWrapper_load_trigger_sql(MySQLTableEditorBE* editor);
}
/// <summary>
/// uninitialized is the default value, so the field holds it before start-up. The exit test expects
/// it to return to that value after teardown.
/// </summary>
internal enum __scrt_native_startup_state {
    uninitialized,
    initialized,
}
[NativeCppClass()]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeGCHandleSlot {
}
namespace CrtImplementationDetails {
    [NativeCppClass()]
    [StructLayout(LayoutKind.Sequential)]
    internal struct LanguageSupport {
        // The load error message's handle comes first: the module casts LanguageSupport* to it.
        internal NativeGCHandleSlot ErrorMessage;
    }
    internal enum Progress {
        NotStarted,
    }
    internal static class ThisModule {
    }
    internal class ModuleLoadException : Exception {
        public ModuleLoadException(string message) : base(message) {
        }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) {
        }
    }
    /// <summary>
    /// Used when clean-up after a failed load fails as well. InnerException keeps the original
    /// failure and NestedException keeps the clean-up's failure; the test sees a missing
    /// EncodePointer and a missing _cexit.
    /// </summary>
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException) {
            NestedException = nestedException;
        }
        public Exception NestedException { get; }
    }
    internal sealed class ModuleUninitializer {
        /// <summary>
        /// Created on first use of the class, so its constructor subscribes Uninitialize to
        /// ProcessExit once.
        /// </summary>
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        internal readonly Stack<EventHandler> handlers = new Stack<EventHandler>();
        private ModuleUninitializer() {
            AppDomain.CurrentDomain.ProcessExit += Uninitialize;
        }
        internal void AddHandler(EventHandler handler) {
            // Both adding and running take the same lock, so a handler cannot be pushed in the
            // middle of a teardown run from another thread.
            lock (handlers) {
                handlers.Push(handler);
            }
        }
        // Handlers run last added first, so a module is torn down before those it loaded after.
        internal void Uninitialize(object sender, EventArgs e) {
            lock (handlers) {
                // The stack is emptied, so a later Uninitialize call runs nothing again.
                while (handlers.Count > 0) {
                    handlers.Pop()(sender, e);
                }
            }
        }
    }
}
namespace boost {
    [NativeCppClass()] internal struct cfb { }
}
namespace std {
    [NativeCppClass()] internal struct caw { }
    [NativeCppClass()] internal struct bzs { }
    [NativeCppClass()] internal struct bzu { }
    [NativeCppClass()] internal struct bzw { }
    [NativeCppClass()] internal struct bzy { }
    [NativeCppClass()] internal struct caa { }
    [NativeCppClass()] internal struct cbe { }
    [NativeCppClass()] internal struct cbh { }
    [NativeCppClass()] internal struct cbk { }
    [NativeCppClass()] internal struct cbn { }
    [NativeCppClass()] internal struct cbq { }
    [NativeCppClass()] internal struct ccc { }
    [NativeCppClass()] internal struct ccd { }
    [NativeCppClass()] internal struct cce { }
    [NativeCppClass()] internal struct ccf { }
    [NativeCppClass()] internal struct ccg { }
}
