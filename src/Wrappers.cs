/*
 * Wraps the host's native editor back ends for managed callers. The back ends are opaque structs
 * that are only ever handled through pointers. Each editor wrapper keeps its pointer in
 * BaseEditorWrapper, and the public partial classes add constructors that take the right pointer
 * type. Editor wrappers are IDisposable and release their native editor at most once through
 * ReleaseNativeEditor. List and tree wrappers only hold a pointer and release nothing.
 */
using System;
using System.Runtime.CompilerServices;

// The host application's native editor back ends, seen from here only through pointers.
[NativeCppClass()]
public struct RelationshipEditorBE {
    /// <summary>
    /// Visible, Split and Hidden appear in the same order as in RelationshipVisibilityType, so the
    /// numeric values of the two enums agree.
    /// </summary>
    public enum VisibilityType {
        Visible,
        Split,
        Hidden,
    }
}
[NativeCppClass()] public struct MySQLRoutineEditorBE { }
[NativeCppClass()] public struct MySQLRoutineGroupEditorBE { }
[NativeCppClass()] public struct MySQLSchemaEditorBE { }
[NativeCppClass()] public struct MySQLViewEditorBE { }
[NativeCppClass()] public struct MySQLTableEditorBE { }
[NativeCppClass()] public struct MySQLTableColumnsListBE { }
[NativeCppClass()] public struct MySQLTablePartitionTreeBE { }
namespace MySQL.Grt.Db {
    public enum RelationshipVisibilityType {
        Visible,
        Split,
        Hidden,
    }
    public abstract class BaseEditorWrapper : IDisposable {
        /// <summary>
        /// Becomes null once ReleaseNativeEditor has run.
        /// </summary>
        protected unsafe void* inner;
        protected unsafe BaseEditorWrapper(void* inner) {
            this.inner = inner;
        }
        public void Dispose() {
            // The base Dispose(bool) does nothing. Only a subclass that overrides it releases its
            // editor, and the editor tests expect every concrete wrapper to do so.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
        }
        // The wrapper owns its native editor and releases it once.
        protected unsafe void ReleaseNativeEditor() {
            // Because the pointer is cleared after release, a second Dispose finds null and
            // releases nothing. The tests dispose each wrapper twice and see the live count drop
            // by exactly one per editor.
            if (inner != null) {
                global::Module1.BaseEditorWrapper_release_native_editor(inner);
                inner = null;
            }
        }
    }
    public abstract class RoutineEditorWrapper : BaseEditorWrapper {
        protected unsafe RoutineEditorWrapper(void* inner) : base(inner) {
        }
    }
    public abstract class RoutineGroupEditorWrapper : BaseEditorWrapper {
        protected unsafe RoutineGroupEditorWrapper(void* inner) : base(inner) {
        }
    }
    public abstract class SchemaEditorWrapper : BaseEditorWrapper {
        protected unsafe SchemaEditorWrapper(void* inner) : base(inner) {
        }
    }
    public abstract class ViewEditorWrapper : BaseEditorWrapper {
        protected unsafe ViewEditorWrapper(void* inner) : base(inner) {
        }
    }
    public abstract class TableEditorWrapper : BaseEditorWrapper {
        protected unsafe TableEditorWrapper(void* inner) : base(inner) {
        }
    }
    /// <summary>
    /// Not disposable, so a list or tree pointer is never released through this wrapper. The column
    /// list it wraps is the very pointer its table returns.
    /// </summary>
    public abstract class ListModelWrapper {
        protected internal unsafe void* inner;
        protected unsafe ListModelWrapper(void* inner) {
            this.inner = inner;
        }
    }
    public abstract class TableColumnsListWrapper : ListModelWrapper {
        protected unsafe TableColumnsListWrapper(void* inner) : base(inner) {
        }
    }
    public class MySQLTablePartitionTreeWrapper : ListModelWrapper {
        public unsafe MySQLTablePartitionTreeWrapper(MySQLTablePartitionTreeBE* inner) : base(inner) {
        }
        public unsafe MySQLTablePartitionTreeBE* get_unmanaged_object() {
            // Casts the stored void* back to the tree type. No copy is made.
            return ((MySQLTablePartitionTreeBE*)(inner));
        }
    }
    public partial class MySQLRelationshipEditorWrapper {
        /// <summary>
        /// Each constructor passes its typed pointer up as void*. A null pointer is stored as it
        /// is.
        /// </summary>
        public unsafe MySQLRelationshipEditorWrapper(RelationshipEditorBE* inner) : base(inner) {
        }
    }
    public partial class MySQLRoutineEditorWrapper {
        public unsafe MySQLRoutineEditorWrapper(MySQLRoutineEditorBE* inner) : base(inner) {
        }
    }
    public partial class MySQLRoutineGroupEditorWrapper {
        public unsafe MySQLRoutineGroupEditorWrapper(MySQLRoutineGroupEditorBE* inner) : base(inner) {
        }
    }
    public partial class MySQLSchemaEditorWrapper {
        public unsafe MySQLSchemaEditorWrapper(MySQLSchemaEditorBE* inner) : base(inner) {
        }
    }
    public partial class MySQLTableEditorWrapper {
        public unsafe MySQLTableEditorWrapper(MySQLTableEditorBE* inner) : base(inner) {
        }
    }
    public partial class MySQLViewEditorWrapper {
        public unsafe MySQLViewEditorWrapper(MySQLViewEditorBE* inner) : base(inner) {
        }
    }
}
