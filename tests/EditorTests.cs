/*
 * Drives each editor wrapper against native back ends created through StandIn. Each test creates
 * back ends from plain input, calls the wrapper, and reads the native state back through StandIn
 * to check that each call reached the right editor. Flags are changed one at a time to show that
 * each setter touches only its own value. Live editor counts before and after disposal check that
 * every wrapper releases its editor once.
 */
using MySQL.Grt.Db;
using Xunit;

public unsafe class EditorTests {
    [Fact]
    public void RelationshipEditorKeepsItsStateAndOpensEachTablesEditor() {
        using var relationship = new MySQLRelationshipEditorWrapper(StandIn.CreateRelationshipEditor("customers", "orders"));
        relationship.set_left_mandatory(true);
        relationship.set_to_many(true);
        relationship.set_visibility(RelationshipVisibilityType.Hidden);
        relationship.set_is_identifying(true);
        Assert.True(relationship.get_left_mandatory() && relationship.get_to_many() && relationship.get_is_identifying());
        // Never set, so it keeps the false it started with while the other three flags change.
        Assert.False(relationship.get_right_mandatory());
        Assert.Equal(RelationshipVisibilityType.Hidden, relationship.get_visibility());
        // Swapping the two mandatory flags shows that each setter writes only its own side.
        relationship.set_right_mandatory(true);
        relationship.set_left_mandatory(false);
        Assert.True(relationship.get_right_mandatory() && !relationship.get_left_mandatory());
        relationship.open_editor_for_left_table();
        Assert.Equal("customers", StandIn.OpenedTableEditor());
        relationship.open_editor_for_right_table();
        Assert.Equal("orders", StandIn.OpenedTableEditor());
    }

    [Fact]
    public void TableEditorAnswersFromItsTable() {
        var native = StandIn.CreateTableEditor("InnoDB", "CREATE TRIGGER orders_bi BEFORE INSERT ON orders FOR EACH ROW SET @n = 1");
        using var innodb = new MySQLTableEditorWrapper(native);
        // Empty trigger SQL. This editor is here to answer from a different engine and to show
        // that state set on the InnoDB editor does not reach it.
        using var myisam = new MySQLTableEditorWrapper(StandIn.CreateTableEditor("MyISAM", ""));
        Assert.True(innodb.engine_supports_foreign_keys());
        Assert.False(myisam.engine_supports_foreign_keys());
        innodb.set_partition_count(4);
        innodb.set_subpartition_count(2);
        innodb.set_explicit_subpartitions(true);
        Assert.Equal(4, innodb.get_partition_count());
        Assert.Equal(2, innodb.get_subpartition_count());
        // Only subpartitions were made explicit, so the partitions flag must stay false.
        Assert.True(innodb.get_explicit_subpartitions() && !innodb.get_explicit_partitions());
        Assert.Equal(0, myisam.get_partition_count());
        var tree = innodb.get_partitions();
        // Each call wraps the tree anew, so the two wrappers are distinct objects.
        Assert.NotSame(tree, innodb.get_partitions());
        Assert.Equal(4, StandIn.PartitionTreeSize(tree.get_unmanaged_object(), -1));
        // Asked about partition 3 instead of -1, the tree gives that partition's subpartition
        // count, which is 2.
        Assert.Equal(2, StandIn.PartitionTreeSize(tree.get_unmanaged_object(), 3));
        innodb.load_trigger_sql();
        Assert.Equal("CREATE TRIGGER orders_bi BEFORE INSERT ON orders FOR EACH ROW SET @n = 1", StandIn.EditorSql(native));
    }

    [Fact]
    public void ColumnsListWrapsTheTablesList() {
        using var orders = new MySQLTableEditorWrapper(StandIn.CreateTableEditor("InnoDB", ""));
        using var items = new MySQLTableEditorWrapper(StandIn.CreateTableEditor("InnoDB", ""));
        var ordersColumns = StandIn.TableColumns(orders.get_unmanaged_object());
        var itemsColumns = StandIn.TableColumns(items.get_unmanaged_object());
        Assert.True(new MySQLTableColumnsListWrapper(ordersColumns).get_unmanaged_object() == ordersColumns);
        Assert.True(new MySQLTableColumnsListWrapper(itemsColumns).get_unmanaged_object() == itemsColumns);
        // Each table owns a separate column list, and each wrapper keeps its own table's pointer
        // unchanged.
        Assert.True(ordersColumns != itemsColumns);
    }

    [Fact]
    public void SchemaRefactorRewritesReferencesToTheOldName() {
        using var schema = new MySQLSchemaEditorWrapper(StandIn.CreateSchemaEditor("shop", new[] { "shop.orders", "stock.items", "shop.customers" }, 3));
        var native = schema.get_unmanaged_object();
        // The schema still has its original name, so there is nothing to refactor yet.
        Assert.False(schema.refactor_possible());
        StandIn.RenameSchema(native, "store");
        Assert.True(schema.refactor_possible());
        schema.refactor_catalog();
        // Only references starting with the old name change, and their order is kept: stock.items
        // stays as it is.
        Assert.Equal(new[] { "store.orders", "stock.items", "store.customers" }, new[] { StandIn.SchemaReferenceAt(native, 0), StandIn.SchemaReferenceAt(native, 1), StandIn.SchemaReferenceAt(native, 2) });
        Assert.False(schema.refactor_possible());
    }

    [Fact]
    public void RoutineEditorsLoadTheirRoutinesSql() {
        using var count = new MySQLRoutineEditorWrapper(StandIn.CreateRoutineEditor("CREATE PROCEDURE count_orders() SELECT 1"));
        using var tax = new MySQLRoutineEditorWrapper(StandIn.CreateRoutineEditor("CREATE FUNCTION tax() RETURNS INT RETURN 2"));
        // SQL is empty until load_routine_sql copies in the routine's text.
        Assert.Equal("", StandIn.EditorSql(count.get_unmanaged_object()));
        count.load_routine_sql();
        tax.load_routine_sql();
        Assert.Equal("CREATE PROCEDURE count_orders() SELECT 1", StandIn.EditorSql(count.get_unmanaged_object()));
        Assert.Equal("CREATE FUNCTION tax() RETURNS INT RETURN 2", StandIn.EditorSql(tax.get_unmanaged_object()));
    }

    [Fact]
    public void ViewEditorLoadsTheViewsSql() {
        using var view = new MySQLViewEditorWrapper(StandIn.CreateViewEditor("CREATE VIEW v AS SELECT 1"));
        view.load_view_sql();
        Assert.Equal("CREATE VIEW v AS SELECT 1", StandIn.EditorSql(view.get_unmanaged_object()));
    }

    [Fact]
    public void RoutineGroupEditorWrapsAndReleasesItsEditor() {
        var native = StandIn.CreateRoutineGroupEditor();
        // Taken after the native editor exists, so disposal must bring the count down by exactly
        // one.
        var live = StandIn.LiveEditors();
        var group = new MySQLRoutineGroupEditorWrapper(native);
        Assert.True(group.get_unmanaged_object() == native);
        group.Dispose();
        Assert.Equal(live - 1, StandIn.LiveEditors());
    }

    [Fact]
    public void DisposingAnyEditorWrapperReleasesItsEditorOnce() {
        var live = StandIn.LiveEditors();
        // One of each concrete wrapper, held as BaseEditorWrapper, so Dispose is reached through
        // the base class.
        var wrappers = new BaseEditorWrapper[] {
            new MySQLRelationshipEditorWrapper(StandIn.CreateRelationshipEditor("a", "b")),
            new MySQLTableEditorWrapper(StandIn.CreateTableEditor("InnoDB", "")),
            new MySQLSchemaEditorWrapper(StandIn.CreateSchemaEditor("s", new string[0], 0)),
            new MySQLRoutineEditorWrapper(StandIn.CreateRoutineEditor("")),
            new MySQLViewEditorWrapper(StandIn.CreateViewEditor("")),
            new MySQLRoutineGroupEditorWrapper(StandIn.CreateRoutineGroupEditor()),
        };
        Assert.Equal(live + wrappers.Length, StandIn.LiveEditors());
        foreach (var wrapper in wrappers) {
            wrapper.Dispose();
            // The second Dispose must release nothing, so the count returns exactly to where it
            // started.
            wrapper.Dispose();
        }
        Assert.Equal(live, StandIn.LiveEditors());
    }
}
