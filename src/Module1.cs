/*
 * Supports a module that mixes managed code with native code. It also exposes managed wrappers
 * over native editor objects. Module1 supplies pointer helpers, a reference-counted handle and
 * lock for initialization, at-exit callback lists, and the load and teardown path:
 * LoadNativeModule counts the module, records a stage message in a GCHandle kept in native memory,
 * and on failure undoes the count and throws with the last recorded message. OnProcessExit and
 * HandleUnloadFailure share the teardown that decrements the module count and uninitializes native
 * state when it reaches zero. Each wrapper method passes the pointer from its inner field to a
 * Module1 entry point, then calls GC.KeepAlive(this).
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Threading;
#pragma warning disable 109

internal partial class Module1 {
    /// <summary>
    /// Returns the pointer unchanged. The other Return*Pointer and Return*PointerRef helpers below
    /// work the same way for their own types.
    /// </summary>
    internal static unsafe boost.cfb* ReturnCfbPointer(boost.cfb* _Arg) {
        return (_Arg);
    }
    internal static unsafe std.caw** ReturnCawPointerRef(std.caw** _Arg) {
        return (_Arg);
    }
    /// <summary>
    /// The body is empty, so neither pointer is read or written. The same holds for the four
    /// Construct*Range methods that follow.
    /// </summary>
    internal static unsafe void ConstructBzsRange(std.bzs* _Arg, std.ccc* _Ptr) {
    }
    internal static unsafe void ConstructBzuRange(std.bzu* _Arg, std.ccd* _Ptr) {
    }
    internal static unsafe void ConstructBzwRange(std.bzw* _Arg, std.cce* _Ptr) {
    }
    internal static unsafe void ConstructBzyRange(std.bzy* _Arg, std.ccf* _Ptr) {
    }
    internal static unsafe void ConstructCaaRange(std.caa* _Arg, std.ccg* _Ptr) {
    }
    internal static unsafe std.cbq* ReturnCbqPointer(std.cbq* _Arg) {
        return (_Arg);
    }
    internal static unsafe std.cbn* ReturnCbnPointer(std.cbn* _Arg) {
        return (_Arg);
    }
    internal static unsafe std.cbk* ReturnCbkPointer(std.cbk* _Arg) {
        return (_Arg);
    }
    internal static unsafe std.cbh* ReturnCbhPointer(std.cbh* _Arg) {
        return (_Arg);
    }
    internal static unsafe std.cbe* ReturnCbePointer(std.cbe* _Arg) {
        return (_Arg);
    }
    /// <summary>
    /// Reads _Source and writes _Obj as long, so exactly 8 bytes are copied; this matches a pointer
    /// only in a 64-bit process. The other Copy*Pointer methods do the same.
    /// </summary>
    internal static unsafe void CopyCccPointer(std.ccc** _Obj, std.ccc** _Source) {
        (*((long*)(_Obj))) = (*((long*)(_Source)));
    }
    internal static unsafe void CopyCcdPointer(std.ccd** _Obj, std.ccd** _Source) {
        (*((long*)(_Obj))) = (*((long*)(_Source)));
    }
    internal static unsafe void CopyCcePointer(std.cce** _Obj, std.cce** _Source) {
        (*((long*)(_Obj))) = (*((long*)(_Source)));
    }
    internal static unsafe void CopyCcfPointer(std.ccf** _Obj, std.ccf** _Source) {
        (*((long*)(_Obj))) = (*((long*)(_Source)));
    }
    internal static unsafe void CopyCcgPointer(std.ccg** _Obj, std.ccg** _Source) {
        (*((long*)(_Obj))) = (*((long*)(_Source)));
    }
    /// <summary>
    /// Reads the old 8-byte value, stores the one at _New_val, and returns the old one typed as
    /// ccg*. For example, a slot holding A with *_New_val holding B ends up holding B, and A is
    /// returned. The read and the write are separate steps, so concurrent callers need their own
    /// locking. The other Exchange*Pointer methods follow the same steps.
    /// </summary>
    internal static unsafe std.ccg* ExchangeCcgPointer(std.ccg** _Val, void** _New_val) {
        var _Old = (*((long*)(_Val)));
        (*((long*)(_Val))) = (*((long*)(_New_val)));
        return ((std.ccg*)(_Old));
    }
    internal static unsafe std.ccf* ExchangeCcfPointer(std.ccf** _Val, void** _New_val) {
        var _Old = (*((long*)(_Val)));
        (*((long*)(_Val))) = (*((long*)(_New_val)));
        return ((std.ccf*)(_Old));
    }
    internal static unsafe std.cce* ExchangeCcePointer(std.cce** _Val, void** _New_val) {
        var _Old = (*((long*)(_Val)));
        (*((long*)(_Val))) = (*((long*)(_New_val)));
        return ((std.cce*)(_Old));
    }
    internal static unsafe std.ccd* ExchangeCcdPointer(std.ccd** _Val, void** _New_val) {
        var _Old = (*((long*)(_Val)));
        (*((long*)(_Val))) = (*((long*)(_New_val)));
        return ((std.ccd*)(_Old));
    }
    internal static unsafe std.ccc* ExchangeCccPointer(std.ccc** _Val, void** _New_val) {
        var _Old = (*((long*)(_Val)));
        (*((long*)(_Val))) = (*((long*)(_New_val)));
        return ((std.ccc*)(_Old));
    }
    /// <summary>
    /// Returns the same address typed as void*, as do the other *ToVoidPointer helpers.
    /// </summary>
    internal static unsafe void* CbqToVoidPointer(std.cbq* _It) {
        return (_It);
    }
    internal static unsafe std.ccc** ReturnCccPointerRef(std.ccc** _Arg) {
        return (_Arg);
    }
    internal static unsafe void* CbnToVoidPointer(std.cbn* _It) {
        return (_It);
    }
    internal static unsafe std.ccd** ReturnCcdPointerRef(std.ccd** _Arg) {
        return (_Arg);
    }
    internal static unsafe void* CbkToVoidPointer(std.cbk* _It) {
        return (_It);
    }
    internal static unsafe std.cce** ReturnCcePointerRef(std.cce** _Arg) {
        return (_Arg);
    }
    internal static unsafe void* CbhToVoidPointer(std.cbh* _It) {
        return (_It);
    }
    internal static unsafe std.ccf** ReturnCcfPointerRef(std.ccf** _Arg) {
        return (_Arg);
    }
    internal static unsafe void* CbeToVoidPointer(std.cbe* _It) {
        return (_It);
    }
    internal static unsafe std.ccg** ReturnCcgPointerRef(std.ccg** _Arg) {
        return (_Arg);
    }
    /// <summary>
    /// Forwards to the overload that takes a ulong count, widening count with a plain cast. A
    /// negative count would wrap to a value near 2^64.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor) {
        __ehvec_dtor(ptr, size, ((ulong)(count)), destructor);
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe ValueType GetExitHandleObject() {
        if ((ExitHandlePointer != null)) {
            var value = new IntPtr(ExitHandlePointer);
            return GCHandle.FromIntPtr(value);
        }
        return (null);
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void SetExitHandleObject(object value) {
        ExitHandlePointer = null;
        StoreExitHandleObject(value);
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasExitHandle() {
        return (GetExitLockObject() != null);
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static void BeginInitialization() {
        if (!(HasExitHandle())) {
            SetExitHandleObject(new object());
            InitializationDepth = 0;
        }
        InitializationDepth++;
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static void EndInitialization() {
        InitializationDepth--;
        if (InitializationDepth == 0) {
            FreeExitHandle();
        }
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static void EnterInitLock() {
        Monitor.Enter(GetExitLockObject());
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static void ExitInitLock() {
        Monitor.Exit(GetExitLockObject());
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterInitLock() {
        bool entered = false;
        if (HasExitHandle()) {
            EnterInitLock();
            entered = true;
        }
        return entered;
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitInitLock() {
        bool exited = false;
        if (HasExitHandle()) {
            ExitInitLock();
            exited = true;
        }
        return exited;
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureExitHandle() {
        BeginInitialization();
        return HasExitHandle();
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static void ReleaseInitializationDepth() {
        EndInitialization();
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe int _initatexit_m() {
        int result = 0;
        if (EnsureExitHandle()) {
            var _Tmp = Marshal.AllocHGlobal(256);
            __onexitbegin_m = ((delegate*<void>*)EncodePointer(_Tmp.ToPointer()));
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32;
            result = 1;
        }
        return (result);
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe int _initatexit_app_domain() {
        if (EnsureExitHandle()) {
            var _Tmp = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = ((delegate*<void>*)EncodePointer(_Tmp.ToPointer()));
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return (1);
    }
    /// <summary>
    /// Carries both the exception that stopped the load and the one raised while undoing it, so
    /// neither is lost.
    /// </summary>
    internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException) {
        throw (new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException));
    }
    internal static void ThrowModuleLoadFailure(string errorMessage) {
        throw (new CrtImplementationDetails.ModuleLoadException(errorMessage));
    }
    internal static void ThrowModuleLoadFailure(string errorMessage, Exception innerException) {
        throw (new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException));
    }
    /// <summary>
    /// Adds the handler to the shared ModuleUninitializer instance. RegisterUnloadEvents uses this
    /// to hook OnProcessExit.
    /// </summary>
    internal static void RegisterUninitializeHandler(EventHandler handler) {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        uint reason = __scrt_native_dllmain_reason;
        switch (reason) {
            case 0:
            case 1: {
                return (false);
            }
        }
        return (true);
    }
    [SecuritySafeCritical()]
    internal static unsafe int KeepCookieAlive(void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }
    [SecuritySafeCritical()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DefaultDomainNeedsInitialization() {
        // True when process exit is possible and its handling is not yet pending. Also true when a
        // domain unload is possible, its handling is not yet pending, and native startup is back
        // in the uninitialized state.
        return (CanExitProcess() && !ProcessExitPending) || (CanUnloadDomain() && !DomainUnloadPending && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupComplete() {
        return NativeStartupComplete;
    }
    /// <summary>
    /// Each Clear method below resets one piece of shared state to its zero value; the Progress
    /// fields go back to default.
    /// </summary>
    internal static void ClearExitHooksRegistered() {
        ExitHooksRegistered = 0;
    }
    internal static void ClearExitInProgress() {
        ExitInProgressFlag = 0;
    }
    internal static void ClearIsInitialized() {
        IsInitialized = false;
    }
    internal static void ClearRegistrationProgress() {
        RegistrationProgress = default(CrtImplementationDetails.Progress);
    }
    internal static void ClearStartupProgress() {
        StartupProgress = default(CrtImplementationDetails.Progress);
    }
    internal static void ClearTeardownProgress() {
        TeardownProgress = default(CrtImplementationDetails.Progress);
    }
    internal static void ClearUnloadProgress() {
        UnloadProgress = default(CrtImplementationDetails.Progress);
    }
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport) {
        SetLoadErrorMessage((NativeGCHandleSlot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeNativeAndPerProcess();
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* languageSupport) {
        SetLoadErrorMessage((NativeGCHandleSlot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new EventHandler(OnProcessExit));
    }
    [SecurityCritical]
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }
    [SecurityCritical]
    internal static unsafe int RunExitCallbacks(void* cookie) {
        _exit_callback();
        ProcessExitPending = false;
        if (CrtInitialized) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            CrtInitialized = false;
        }
        DomainUnloadPending = false;
        return 0;
    }
    [PrePrepareMethod()]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical()]
    internal static void OnProcessExit(object sender, EventArgs e) {
        if (ExitHooksRegistered != 0 && (Interlocked.Exchange(ref ExitInProgressFlag, 1) == 0)) {
            bool lastModule = Interlocked.Decrement(ref LoadedModuleCount) == 0;
            RunAppExitCallback();
            if (lastModule) {
                __scrt_dllmain_uninitialize_c();
            }
        }
    }
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void HandleUnloadFailure(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException) {
        try {
            bool lastModule = Interlocked.Decrement(ref LoadedModuleCount) == 0;
            RunAppExitCallback();
            if (lastModule) {
                __scrt_dllmain_uninitialize_c();
            }
        } catch (System.Exception nestedException) {
            ThrowNestedLoadFailure(innerException, nestedException);
        } catch {
            ThrowNestedLoadFailure(innerException, null);
        }
    }
    [SecurityCritical()]
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateNativeHandle(CrtImplementationDetails.LanguageSupport* languageSupport) {
        AllocGCHandle((NativeGCHandleSlot*)languageSupport);
        return (languageSupport);
    }
    [SecurityCritical()]
    internal static unsafe void FreeNativeHandle(CrtImplementationDetails.LanguageSupport* languageSupport) {
        FreeGCHandle((NativeGCHandleSlot*)languageSupport);
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadNativeModule(CrtImplementationDetails.LanguageSupport* languageSupport) {
        // Becomes true only after the increment, so the decrement in HandleUnloadFailure never
        // runs without a matching increment.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetLoadErrorMessage((NativeGCHandleSlot*)languageSupport, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty try inside a constrained region. A
            // thread abort then cannot land between the increment and setting counted.
            try {
            } finally {
                Interlocked.Increment(ref LoadedModuleCount);
                counted = true;
            }
            InitializeNativeModule(languageSupport);
        } catch (Exception innerException) {
            if (counted) {
                HandleUnloadFailure(languageSupport, innerException);
            }
            ThrowModuleLoadFailure(GetLoadErrorMessage((NativeGCHandleSlot*)languageSupport), innerException);
        } catch {
            if (counted) {
                HandleUnloadFailure(languageSupport, null);
            }
            ThrowModuleLoadFailure(GetLoadErrorMessage((NativeGCHandleSlot*)languageSupport), null);
        }
    }
    [SecuritySafeCritical()]
    internal static unsafe string GetLoadErrorMessage(NativeGCHandleSlot* slot) {
        var value = new IntPtr((*((long*)(slot))));
        var handle = (System.Runtime.InteropServices.GCHandle)(value);
        return (string)handle.Target;
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe NativeGCHandleSlot* SetLoadErrorMessage(NativeGCHandleSlot* slot, string message) {
        var value = new IntPtr((*((long*)(slot))));
        var handle = (System.Runtime.InteropServices.GCHandle)(value);
        handle.Target = message;
        return (slot);
    }
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeGCHandle(NativeGCHandleSlot* slot) {
        var value = new IntPtr((*((long*)(slot))));
        var handle = (System.Runtime.InteropServices.GCHandle)(value);
        handle.Free();
        (*((long*)(slot))) = 0;
    }
    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal static unsafe NativeGCHandleSlot* AllocGCHandle(NativeGCHandleSlot* slot) {
        var value = GCHandle.Alloc(null);
        (*((long*)(slot))) = (long)(IntPtr)value;
        return (slot);
    }
    [DebuggerStepThrough()]
    internal static System.ModuleHandle GetThisModuleHandle() {
        // CrtImplementationDetails.ThisModule is used only to locate this module's handle.
        return (typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle);
    }
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        var functionPointer = GetThisModuleHandle().ResolveMethodHandle(((int)((nint)methodToken))).GetFunctionPointer();
        return (delegate*<void*>)(functionPointer.ToPointer());
    }
}
namespace vc.cppcli.attributes.e {
    /// <summary>
    /// The constructor discards name and stores nothing, so only the attribute's presence in
    /// assembly metadata carries meaning; several may be applied.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute {
        public CppInlineNamespaceAttribute(string name) {
        }
    }
}
namespace MySQL.Grt.Db {
    public partial class MySQLRelationshipEditorWrapper : BaseEditorWrapper {
        /// <summary>
        /// The cast does no type check, so inner must point to a RelationshipEditorBE.
        /// </summary>
        public unsafe RelationshipEditorBE* get_unmanaged_object() {
            return ((RelationshipEditorBE*)(inner));
        }
        /// <summary>
        /// The native setter is passed the flag as a one-byte bool. GC.KeepAlive(this) after the
        /// call keeps the wrapper reachable until the native call returns, so finalization cannot
        /// start mid-call. Every wrapper method below follows this pattern.
        /// </summary>
        public unsafe void set_left_mandatory([MarshalAs(UnmanagedType.U1)] bool flag) {
            global::Module1.RelationshipEditorWrapper_set_left_mandatory(get_unmanaged_object(), flag);
            GC.KeepAlive((object)this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_left_mandatory() {
            var result = global::Module1.RelationshipEditorWrapper_get_left_mandatory(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void set_right_mandatory([MarshalAs(UnmanagedType.U1)] bool flag) {
            global::Module1.RelationshipEditorWrapper_set_right_mandatory(get_unmanaged_object(), flag);
            GC.KeepAlive((object)this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_right_mandatory() {
            var result = global::Module1.RelationshipEditorWrapper_get_right_mandatory(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void set_to_many([MarshalAs(UnmanagedType.U1)] bool flag) {
            global::Module1.RelationshipEditorWrapper_set_to_many(get_unmanaged_object(), flag);
            GC.KeepAlive((object)this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_to_many() {
            var result = global::Module1.RelationshipEditorWrapper_get_to_many(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        /// <summary>
        /// Converts the native value to RelationshipVisibilityType by number. The managed and
        /// native enums must keep identical values for the conversion to hold; set_visibility below
        /// relies on the same mapping.
        /// </summary>
        public unsafe RelationshipVisibilityType get_visibility() {
            var visibility = global::Module1.RelationshipEditorWrapper_get_visibility(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return ((RelationshipVisibilityType)(visibility));
        }
        public unsafe void set_visibility(RelationshipVisibilityType v) {
            global::Module1.RelationshipEditorWrapper_set_visibility(get_unmanaged_object(), ((RelationshipEditorBE.VisibilityType)(v)));
            GC.KeepAlive((object)this);
        }
        /// <summary>
        /// Passes only the native editor pointer; which table is opened is decided entirely on the
        /// native side.
        /// </summary>
        public unsafe void open_editor_for_left_table() {
            global::Module1.RelationshipEditorWrapper_open_editor_for_left_table(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        public unsafe void open_editor_for_right_table() {
            global::Module1.RelationshipEditorWrapper_open_editor_for_right_table(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_is_identifying() {
            var result = global::Module1.RelationshipEditorWrapper_get_is_identifying(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void set_is_identifying([MarshalAs(UnmanagedType.U1)] bool identifying) {
            global::Module1.RelationshipEditorWrapper_set_is_identifying(get_unmanaged_object(), identifying);
            GC.KeepAlive((object)this);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
namespace std {
    /// <summary>
    /// CopyAssign has an empty body, so assigning one arj to another leaves dest unchanged.
    /// </summary>
    [NativeCppClass()]
    internal struct arj {
        [SpecialName()]
        public static unsafe void CopyAssign(arj* dest, arj* source) {
        }
    }
}
namespace MySQL.Grt.Db {
    public partial class MySQLRoutineEditorWrapper : RoutineEditorWrapper {
        public unsafe MySQLRoutineEditorBE* get_unmanaged_object() {
            return ((MySQLRoutineEditorBE*)(inner));
        }
        /// <summary>
        /// Forwards to the native editor and keeps the wrapper alive until the call returns.
        /// </summary>
        public unsafe void load_routine_sql() {
            global::Module1.MySQLRoutineEditorWrapper_load_routine_sql(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
    public partial class MySQLRoutineGroupEditorWrapper : RoutineGroupEditorWrapper {
        public unsafe MySQLRoutineGroupEditorBE* get_unmanaged_object() {
            return ((MySQLRoutineGroupEditorBE*)(inner));
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
    public partial class MySQLSchemaEditorWrapper : SchemaEditorWrapper {
        public unsafe MySQLSchemaEditorBE* get_unmanaged_object() {
            return ((MySQLSchemaEditorBE*)(inner));
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool refactor_possible() {
            var result = global::Module1.MySQLSchemaEditorWrapper_refactor_possible(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void refactor_catalog() {
            global::Module1.MySQLSchemaEditorWrapper_refactor_catalog(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
    public class MySQLTableColumnsListWrapper : TableColumnsListWrapper {
        /// <summary>
        /// The values are explicit, so declaration order does not matter: Comment is 0xd and
        /// HasCharset is 0xe although listed the other way round, and GeneratedStorageType 0x12
        /// comes before GeneratedExpression 0x13 in number.
        /// </summary>
        public enum MySQLColumnListColumns {
            /// <remarks>0x0</remarks>
            Name = 0x0, 
            /// <remarks>0x1</remarks>
            Type = 0x1, 
            /// <remarks>0x2</remarks>
            IsPK = 0x2, 
            /// <remarks>0x3</remarks>
            IsNotNull = 0x3, 
            /// <remarks>0x4</remarks>
            IsUnique = 0x4, 
            /// <remarks>0x5</remarks>
            IsBinary = 0x5, 
            /// <remarks>0x6</remarks>
            IsUnsigned = 0x6, 
            /// <remarks>0x7</remarks>
            IsZerofill = 0x7, 
            /// <remarks>0x8</remarks>
            Flags = 0x8, 
            /// <remarks>0x9</remarks>
            Default = 0x9, 
            /// <remarks>0xa</remarks>
            CharsetCollation = 0xa, 
            /// <remarks>0xb</remarks>
            Charset = 0xb, 
            /// <remarks>0xc</remarks>
            Collation = 0xc, 
            /// <remarks>0xe</remarks>
            HasCharset = 0xe, 
            /// <remarks>0xd</remarks>
            Comment = 0xd, 
            /// <remarks>0xf</remarks>
            IsAutoIncrement = 0xf, 
            /// <remarks>0x10</remarks>
            IsAutoIncrementable = 0x10, 
            /// <remarks>0x11</remarks>
            IsGenerated = 0x11, 
            /// <remarks>0x13</remarks>
            GeneratedExpression = 0x13, 
            /// <remarks>0x12</remarks>
            GeneratedStorageType = 0x12, 
        }
        /// <summary>
        /// Hands the native pointer to the base constructor; get_unmanaged_object later reads inner
        /// back as a MySQLTableColumnsListBE*.
        /// </summary>
        public unsafe MySQLTableColumnsListWrapper(MySQLTableColumnsListBE* inner) : base(inner) {
        }
        public unsafe MySQLTableColumnsListBE* get_unmanaged_object() {
            return ((MySQLTableColumnsListBE*)(inner));
        }
    }
    public partial class MySQLTableEditorWrapper : TableEditorWrapper {
        /// <summary>
        /// Only these two values are defined, at 2 and 3; nothing here uses 0 or 1.
        /// </summary>
        public enum PartialRefreshes {
            RefreshColumnList = 0x2, 
            RefreshColumnCollation = 0x3, 
        }
        public unsafe MySQLTableEditorBE* get_unmanaged_object() {
            return ((MySQLTableEditorBE*)(inner));
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool engine_supports_foreign_keys() {
            var result = global::Module1.MySQLTableEditorWrapper_engine_supports_foreign_keys(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        /// <summary>
        /// The count is passed through with no range check on the managed side. The subpartition
        /// setter behaves the same way.
        /// </summary>
        public unsafe void set_partition_count(int count) {
            global::Module1.MySQLTableEditorWrapper_set_partition_count(get_unmanaged_object(), count);
            GC.KeepAlive((object)this);
        }
        public unsafe int get_partition_count() {
            var result = global::Module1.MySQLTableEditorWrapper_get_partition_count(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void set_subpartition_count(int count) {
            global::Module1.MySQLTableEditorWrapper_set_subpartition_count(get_unmanaged_object(), count);
            GC.KeepAlive((object)this);
        }
        public unsafe int get_subpartition_count() {
            var result = global::Module1.MySQLTableEditorWrapper_get_subpartition_count(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        /// <summary>
        /// Every call wraps the returned native pointer in a new MySQLTablePartitionTreeWrapper, so
        /// two calls give two distinct managed objects.
        /// </summary>
        public unsafe MySQLTablePartitionTreeWrapper get_partitions() {
            var result = new MySQLTablePartitionTreeWrapper(global::Module1.MySQLTableEditorWrapper_get_partitions(get_unmanaged_object()));
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void set_explicit_partitions([MarshalAs(UnmanagedType.U1)] bool flag) {
            global::Module1.MySQLTableEditorWrapper_set_explicit_partitions(get_unmanaged_object(), flag);
            GC.KeepAlive((object)this);
        }
        public unsafe void set_explicit_subpartitions([MarshalAs(UnmanagedType.U1)] bool flag) {
            global::Module1.MySQLTableEditorWrapper_set_explicit_subpartitions(get_unmanaged_object(), flag);
            GC.KeepAlive((object)this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_explicit_partitions() {
            var result = global::Module1.MySQLTableEditorWrapper_get_explicit_partitions(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool get_explicit_subpartitions() {
            var result = global::Module1.MySQLTableEditorWrapper_get_explicit_subpartitions(get_unmanaged_object());
            GC.KeepAlive((object)this);
            return result;
        }
        public unsafe void load_trigger_sql() {
            global::Module1.MySQLTableEditorWrapper_load_trigger_sql(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
    public partial class MySQLViewEditorWrapper : ViewEditorWrapper {
        public unsafe MySQLViewEditorBE* get_unmanaged_object() {
            return ((MySQLViewEditorBE*)(inner));
        }
        /// <summary>
        /// Forwards to the native editor and keeps the wrapper alive until the call returns.
        /// </summary>
        public unsafe void load_view_sql() {
            global::Module1.MySQLViewEditorWrapper_load_view_sql(get_unmanaged_object());
            GC.KeepAlive((object)this);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeEditor();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
namespace std {
    /// <summary>
    /// Size = 16 fixes the struct at 16 bytes even though only one 8-byte field is declared, so
    /// native code sees the full layout.
    /// </summary>
    [NativeCppClass()]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct exception_ptr {
        /// <summary>
        /// Covers only the first 8 bytes; the remaining 8 are reserved by the declared Size.
        /// </summary>
        private long _Ptr;
        [SpecialName()]
        public static unsafe void CopyAssign(exception_ptr* dest, exception_ptr* source) {
            if ((dest != null)) {
                global::Module1.__ExceptionPtrCopy(dest, source);
            }
        }
        [SpecialName()]
        public static unsafe void DestroyValue(exception_ptr* ptr) {
            global::Module1.__ExceptionPtrDestroy(ptr);
        }
    }
}
namespace vc.cppcli.attributes.m {
    /// <summary>
    /// Matches the attribute in vc.cppcli.attributes.e: the name is discarded, and only its
    /// presence in metadata matters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute {
        public CppInlineNamespaceAttribute(string name) {
        }
    }
}
#pragma warning restore 109
