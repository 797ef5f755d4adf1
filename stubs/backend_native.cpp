// Stand-in, not the real thing: a small C++ library that plays the host application's native
// editor back ends and the Windows C/C++ runtime functions the module imports, so that the
// library's wrappers and start-up code can run here. The backend_* functions are the host's side.
#include <cstdint>
#include <cstdio>
#include <exception>
#include <new>
#include <stdexcept>
#include <string>
#include <strings.h>
#include <vector>

namespace {

// The C/C++ runtime.
const std::uintptr_t pointer_cookie = reinterpret_cast<std::uintptr_t>(&pointer_cookie) * 0x9E3779B97F4A7C15ull;
int live_exceptions = 0;

struct host_error : std::runtime_error {
    explicit host_error(const char* what) : std::runtime_error(what) { ++live_exceptions; }
    host_error(const host_error& other) : std::runtime_error(other) { ++live_exceptions; }
    ~host_error() override { --live_exceptions; }
};

// The editor back ends.
int live_editors = 0;
std::string opened_table_editor;

struct BaseEditor {
    BaseEditor() { ++live_editors; }
    virtual ~BaseEditor() { --live_editors; }
    std::string sql;  // the editor's SQL text
};

struct RelationshipEditor : BaseEditor {
    std::string left_table, right_table;
    bool left_mandatory = false, right_mandatory = false, to_many = false, identifying = false;
    int visibility = 0;
};

struct SchemaEditor : BaseEditor {
    std::string old_name, name;
    std::vector<std::string> references;  // qualified names in the catalog, such as shop.orders
    bool uses_old_name(const std::string& reference) const {
        return reference.compare(0, old_name.size() + 1, old_name + ".") == 0;
    }
};

struct ObjectEditor : BaseEditor {
    std::string object_sql;  // the routine's or the view's own SQL
};

struct ColumnsList {};

struct PartitionTree {
    std::vector<int> partitions;  // each partition's number of subpartitions
};

struct TableEditor : BaseEditor {
    std::string engine, trigger_sql;
    int partition_count = 0, subpartition_count = 0;
    bool explicit_partitions = false, explicit_subpartitions = false;
    ColumnsList columns;
    PartitionTree partitions;
    void rebuild_partitions() { partitions.partitions.assign(partition_count, subpartition_count); }
};

}  // namespace

extern "C" {

void* EncodePointer(void* ptr) { return reinterpret_cast<void*>(reinterpret_cast<std::uintptr_t>(ptr) ^ pointer_cookie); }
void* DecodePointer(void* ptr) { return EncodePointer(ptr); }
void _cexit() { std::fflush(nullptr); }
void __ExceptionPtrCopy(void* dest, const void* source) { new (dest) std::exception_ptr(*static_cast<const std::exception_ptr*>(source)); }
void __ExceptionPtrDestroy(void* ptr) { static_cast<std::exception_ptr*>(ptr)->~exception_ptr(); }

void BaseEditorWrapper_release_native_editor(BaseEditor* editor) { delete editor; }

void RelationshipEditorWrapper_set_left_mandatory(RelationshipEditor* e, bool flag) { e->left_mandatory = flag; }
bool RelationshipEditorWrapper_get_left_mandatory(RelationshipEditor* e) { return e->left_mandatory; }
void RelationshipEditorWrapper_set_right_mandatory(RelationshipEditor* e, bool flag) { e->right_mandatory = flag; }
bool RelationshipEditorWrapper_get_right_mandatory(RelationshipEditor* e) { return e->right_mandatory; }
void RelationshipEditorWrapper_set_to_many(RelationshipEditor* e, bool flag) { e->to_many = flag; }
bool RelationshipEditorWrapper_get_to_many(RelationshipEditor* e) { return e->to_many; }
int RelationshipEditorWrapper_get_visibility(RelationshipEditor* e) { return e->visibility; }
void RelationshipEditorWrapper_set_visibility(RelationshipEditor* e, int visibility) { e->visibility = visibility; }
void RelationshipEditorWrapper_open_editor_for_left_table(RelationshipEditor* e) { opened_table_editor = e->left_table; }
void RelationshipEditorWrapper_open_editor_for_right_table(RelationshipEditor* e) { opened_table_editor = e->right_table; }
bool RelationshipEditorWrapper_get_is_identifying(RelationshipEditor* e) { return e->identifying; }
void RelationshipEditorWrapper_set_is_identifying(RelationshipEditor* e, bool identifying) { e->identifying = identifying; }

void MySQLRoutineEditorWrapper_load_routine_sql(ObjectEditor* e) { e->sql = e->object_sql; }
void MySQLViewEditorWrapper_load_view_sql(ObjectEditor* e) { e->sql = e->object_sql; }

bool MySQLSchemaEditorWrapper_refactor_possible(SchemaEditor* e) {
    if (e->old_name == e->name)
        return false;
    for (const auto& reference : e->references)
        if (e->uses_old_name(reference))
            return true;
    return false;
}
void MySQLSchemaEditorWrapper_refactor_catalog(SchemaEditor* e) {
    for (auto& reference : e->references)
        if (e->uses_old_name(reference))
            reference = e->name + reference.substr(e->old_name.size());
}

// As the database server answers: of its storage engines, InnoDB and NDB support foreign keys.
bool MySQLTableEditorWrapper_engine_supports_foreign_keys(TableEditor* e) {
    return strcasecmp(e->engine.c_str(), "InnoDB") == 0 || strcasecmp(e->engine.c_str(), "ndbcluster") == 0;
}
void MySQLTableEditorWrapper_set_partition_count(TableEditor* e, int count) { e->partition_count = count; e->rebuild_partitions(); }
int MySQLTableEditorWrapper_get_partition_count(TableEditor* e) { return e->partition_count; }
void MySQLTableEditorWrapper_set_subpartition_count(TableEditor* e, int count) { e->subpartition_count = count; e->rebuild_partitions(); }
int MySQLTableEditorWrapper_get_subpartition_count(TableEditor* e) { return e->subpartition_count; }
PartitionTree* MySQLTableEditorWrapper_get_partitions(TableEditor* e) { return &e->partitions; }
void MySQLTableEditorWrapper_set_explicit_partitions(TableEditor* e, bool flag) { e->explicit_partitions = flag; }
void MySQLTableEditorWrapper_set_explicit_subpartitions(TableEditor* e, bool flag) { e->explicit_subpartitions = flag; }
bool MySQLTableEditorWrapper_get_explicit_partitions(TableEditor* e) { return e->explicit_partitions; }
bool MySQLTableEditorWrapper_get_explicit_subpartitions(TableEditor* e) { return e->explicit_subpartitions; }
void MySQLTableEditorWrapper_load_trigger_sql(TableEditor* e) { e->sql = e->trigger_sql; }

// The host's side: create back ends from plain input and read back what they hold.
RelationshipEditor* backend_relationship_editor_create(const char* left_table, const char* right_table) {
    auto e = new RelationshipEditor();
    e->left_table = left_table;
    e->right_table = right_table;
    return e;
}
SchemaEditor* backend_schema_editor_create(const char* name, const char** references, int count) {
    auto e = new SchemaEditor();
    e->old_name = e->name = name;
    e->references.assign(references, references + count);
    return e;
}
void backend_schema_rename(SchemaEditor* e, const char* name) { e->name = name; }
const char* backend_schema_reference(SchemaEditor* e, int index) { return e->references.at(index).c_str(); }
ObjectEditor* backend_object_editor_create(const char* object_sql) {
    auto e = new ObjectEditor();
    e->object_sql = object_sql;
    return e;
}
BaseEditor* backend_routine_group_editor_create() { return new BaseEditor(); }
TableEditor* backend_table_editor_create(const char* engine, const char* trigger_sql) {
    auto e = new TableEditor();
    e->engine = engine;
    e->trigger_sql = trigger_sql;
    return e;
}
ColumnsList* backend_table_columns(TableEditor* e) { return &e->columns; }
int backend_partition_tree_size(PartitionTree* tree, int partition) {
    return partition < 0 ? static_cast<int>(tree->partitions.size()) : tree->partitions.at(partition);
}
const char* backend_editor_sql(BaseEditor* e) { return e->sql.c_str(); }
const char* backend_opened_table_editor() { return opened_table_editor.c_str(); }
int backend_live_editors() { return live_editors; }

void backend_exception_ptr_create(void* dest, const char* what) { new (dest) std::exception_ptr(std::make_exception_ptr(host_error(what))); }
const char* backend_exception_ptr_what(const void* ptr) {
    try {
        std::rethrow_exception(*static_cast<const std::exception_ptr*>(ptr));
    } catch (const std::exception& error) {
        return error.what();
    }
}
int backend_live_exceptions() { return live_exceptions; }

}  // extern "C"
