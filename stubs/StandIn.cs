// Stand-in, not the real thing: the entry points of stubs/backend_native.cpp that play the host
// application's side. The host creates native back ends from plain input and reads back what they hold.
using System;
using System.Runtime.InteropServices;

internal static unsafe class StandIn {
    private const string Dll = "backend_native";

    [DllImport(Dll, EntryPoint = "backend_relationship_editor_create")] public static extern RelationshipEditorBE* CreateRelationshipEditor(string leftTable, string rightTable);
    [DllImport(Dll, EntryPoint = "backend_schema_editor_create")] public static extern MySQLSchemaEditorBE* CreateSchemaEditor(string name, string[] references, int count);
    [DllImport(Dll, EntryPoint = "backend_schema_rename")] public static extern void RenameSchema(MySQLSchemaEditorBE* editor, string name);
    [DllImport(Dll, EntryPoint = "backend_schema_reference")] private static extern IntPtr SchemaReference(MySQLSchemaEditorBE* editor, int index);
    [DllImport(Dll, EntryPoint = "backend_object_editor_create")] public static extern MySQLRoutineEditorBE* CreateRoutineEditor(string routineSql);
    [DllImport(Dll, EntryPoint = "backend_object_editor_create")] public static extern MySQLViewEditorBE* CreateViewEditor(string viewSql);
    [DllImport(Dll, EntryPoint = "backend_routine_group_editor_create")] public static extern MySQLRoutineGroupEditorBE* CreateRoutineGroupEditor();
    [DllImport(Dll, EntryPoint = "backend_table_editor_create")] public static extern MySQLTableEditorBE* CreateTableEditor(string engine, string triggerSql);
    [DllImport(Dll, EntryPoint = "backend_table_columns")] public static extern MySQLTableColumnsListBE* TableColumns(MySQLTableEditorBE* editor);
    [DllImport(Dll, EntryPoint = "backend_partition_tree_size")] public static extern int PartitionTreeSize(MySQLTablePartitionTreeBE* tree, int partition);
    [DllImport(Dll, EntryPoint = "backend_editor_sql")] private static extern IntPtr EditorSqlPointer(void* editor);
    [DllImport(Dll, EntryPoint = "backend_opened_table_editor")] private static extern IntPtr OpenedTableEditorPointer();
    [DllImport(Dll, EntryPoint = "backend_live_editors")] public static extern int LiveEditors();
    [DllImport(Dll, EntryPoint = "backend_exception_ptr_create")] public static extern void CreateExceptionPtr(void* dest, string what);
    [DllImport(Dll, EntryPoint = "backend_exception_ptr_what")] private static extern IntPtr ExceptionPtrWhatPointer(void* ptr);
    [DllImport(Dll, EntryPoint = "backend_live_exceptions")] public static extern int LiveExceptions();

    public static string SchemaReferenceAt(MySQLSchemaEditorBE* editor, int index) => Marshal.PtrToStringUTF8(SchemaReference(editor, index));
    public static string EditorSql(void* editor) => Marshal.PtrToStringUTF8(EditorSqlPointer(editor));
    public static string OpenedTableEditor() => Marshal.PtrToStringUTF8(OpenedTableEditorPointer());
    public static string ExceptionPtrWhat(void* ptr) => Marshal.PtrToStringUTF8(ExceptionPtrWhatPointer(ptr));
}
