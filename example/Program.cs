// The host's part: native back ends from the stand-in, wrapped by the library, and each editor's calls made.
using System;
using MySQL.Grt.Db;

// Every call here passes raw native pointers, so the whole sequence runs inside one unsafe block.
unsafe {
    // Disposal at the end of the block releases this native editor, as the editor tests expect of
    // every wrapper.
    using (var relationship = new MySQLRelationshipEditorWrapper(StandIn.CreateRelationshipEditor("customers", "orders"))) {
        relationship.set_left_mandatory(true);
        relationship.set_to_many(true);
        relationship.set_visibility(RelationshipVisibilityType.Hidden);
        relationship.set_is_identifying(true);
        Console.WriteLine($"relationship: left mandatory {relationship.get_left_mandatory()}, right mandatory {relationship.get_right_mandatory()}, to many {relationship.get_to_many()}, {relationship.get_visibility()}, identifying {relationship.get_is_identifying()}");
        // The back end records which table's editor was opened last, so each name is read right
        // after its call, before the next call overwrites it: customers first, then orders.
        relationship.open_editor_for_left_table();
        Console.WriteLine($"relationship: opened the editor of {StandIn.OpenedTableEditor()}");
        relationship.open_editor_for_right_table();
        Console.WriteLine($"relationship: opened the editor of {StandIn.OpenedTableEditor()}");
    }

    // The two engines answer the foreign-key question differently; the tests expect True for
    // InnoDB and False for MyISAM.
    foreach (var (name, engine) in new[] { ("customers", "InnoDB"), ("log", "MyISAM") }) {
        var native = StandIn.CreateTableEditor(engine, $"CREATE TRIGGER {name}_bi BEFORE INSERT ON {name} FOR EACH ROW SET @n = @n + 1;");
        // A using declaration inside the loop body disposes at the end of each pass, so each
        // table's editor is released before the next one is created.
        using var table = new MySQLTableEditorWrapper(native);
        table.set_partition_count(4);
        table.set_subpartition_count(2);
        table.set_explicit_partitions(true);
        // get_partitions builds a new wrapper on every call. Asked with -1, PartitionTreeSize
        // gives the partition count, which is 4 here.
        var tree = table.get_partitions();
        Console.WriteLine($"table {name} ({engine}): foreign keys {table.engine_supports_foreign_keys()}, {table.get_partition_count()} partitions of {table.get_subpartition_count()} subpartitions, explicit {table.get_explicit_partitions()}/{table.get_explicit_subpartitions()}, tree of {StandIn.PartitionTreeSize(tree.get_unmanaged_object(), -1)} partitions");
        // Until this call the editor's SQL is empty. Afterwards it holds the trigger SQL given at
        // creation, and EditorSql reads it through the same native pointer.
        table.load_trigger_sql();
        Console.WriteLine($"table {name}: trigger SQL {StandIn.EditorSql(native)}");
        // The check compares pointers, so True means the wrapper holds exactly the list the table
        // returns, not a copy.
        var columns = new MySQLTableColumnsListWrapper(StandIn.TableColumns(native));
        Console.WriteLine($"table {name}: columns list wraps the table's list {columns.get_unmanaged_object() == StandIn.TableColumns(native)}, Comment is column {(int)MySQLTableColumnsListWrapper.MySQLColumnListColumns.Comment}");
    }

    using (var schema = new MySQLSchemaEditorWrapper(StandIn.CreateSchemaEditor("shop", new[] { "shop.orders", "shop.customers", "stock.items" }, 3))) {
        var native = schema.get_unmanaged_object();
        // After the rename, the references still name shop, so a refactor becomes possible.
        // Refactoring rewrites shop.orders and shop.customers to store, leaves stock.items alone,
        // and makes a refactor impossible again.
        StandIn.RenameSchema(native, "store");
        Console.WriteLine($"schema shop renamed to store: refactor possible {schema.refactor_possible()}");
        schema.refactor_catalog();
        Console.WriteLine($"schema: references {StandIn.SchemaReferenceAt(native, 0)}, {StandIn.SchemaReferenceAt(native, 1)}, {StandIn.SchemaReferenceAt(native, 2)}; refactor possible {schema.refactor_possible()}");
    }

    foreach (var sql in new[] { "CREATE PROCEDURE count_orders() SELECT COUNT(*) FROM orders", "CREATE FUNCTION tax(p DECIMAL(10,2)) RETURNS DECIMAL(10,2) RETURN p * 0.2" }) {
        using var routine = new MySQLRoutineEditorWrapper(StandIn.CreateRoutineEditor(sql));
        routine.load_routine_sql();
        Console.WriteLine($"routine: {StandIn.EditorSql(routine.get_unmanaged_object())}");
    }

    using (var view = new MySQLViewEditorWrapper(StandIn.CreateViewEditor("CREATE VIEW big_orders AS SELECT * FROM orders WHERE total > 100"))) {
        view.load_view_sql();
        Console.WriteLine($"view: {StandIn.EditorSql(view.get_unmanaged_object())}");
    }

    // Not inside a using block: the live count printed next still includes this editor. The second
    // Dispose shows that disposing again releases nothing.
    var group = new MySQLRoutineGroupEditorWrapper(StandIn.CreateRoutineGroupEditor());
    Console.WriteLine($"routine group: live native editors {StandIn.LiveEditors()}");
    group.Dispose();
    group.Dispose();
    Console.WriteLine($"released every wrapper: live native editors {StandIn.LiveEditors()}");
}
