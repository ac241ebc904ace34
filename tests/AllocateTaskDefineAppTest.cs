/*
 * Runs the task app against the MES_DB PostgreSQL database, rebuilt and seeded by the constructor,
 * checking sort order, computed task columns and closing one line.
 */
using Xunit;

public class AllocateTaskDefineAppTest
{
    private Com.Garravik.MES.App.AllocateTaskDefineApp app;

    public AllocateTaskDefineAppTest()
    {
        ApServerProvider.RemotingProxy remotingProxy = new(System.Environment.GetEnvironmentVariable("MES_DB"));
        // xUnit creates a new instance for each fact, so each fact sees this same freshly seeded
        // data.
        Assert.True(remotingProxy.ExecuteSqlTransaction(new System.Collections.ArrayList { "drop schema public cascade; create schema public; " + System.IO.File.ReadAllText("../../../../schema.sql")
            + "insert into sys_factory values (2, 'F2'), (1, 'F1'); insert into sys_part values ('P2', 'N2', 'S2'), ('P1', 'N1', 'S1');"
            + "insert into sys_stock values ('P1', 5, 'Y', 1), ('P1', 100, 'N', 1), ('P1', 50, 'Y', 0);"
            + "insert into g_allocate_task_listMain values ('A1', 2), ('B''1', 1);"
            + "insert into g_allocate_task_listDetail (order_no, part_id, total_qty, Alloc_qty, enabled) values "
            + "('A1', 'P1', 10, 4, 'Y'), ('A1', 'P2', 3, 1, 'Y'), ('B''1', 'P1', 5, 0, 'Y'), ('B''1', 'P2', 5, 0, 'Y')" }));
        app = new(remotingProxy);
    }

    [Fact]
    public void GetAllFactoryOrdersById()
    {
        // F2 is inserted before F1, so F1 coming first shows the rows are sorted.
        Assert.Equal("F1", app.GetAllFactory().Rows[0]["factory_name"]);
    }

    [Fact]
    public void GetAllPartOrdersById()
    {
        Assert.Equal("N1", app.GetAllPart().Rows[0]["part_no"]);
    }

    [Fact]
    public void GetTaskGivesEnabledLinesWithCounts()
    {
        System.Data.DataRow[] rows = app.GetTask(" and t.order_no = 'A1'").Select("", "part_id");
        Assert.Equal(2, rows.Length);
        // A1/P1 has 10 total minus 4 allocated, giving 6; A1 belongs to factory 2, hence F2.
        Assert.Equal(6, rows[0]["diffCount"]);
        Assert.Equal("F2", rows[0]["factoryName"]);
        // P1's expected 5 is the quantity of its 'Y', 1 stock row, not of all three rows; P2 has
        // no stock rows and expects 0, not null.
        Assert.Equal(5m, rows[0]["stockCount"]);
        Assert.Equal(0m, rows[1]["stockCount"]);
    }

    [Fact]
    public void CloseTaskVoidsOneLine()
    {
        Assert.True(app.CloseTask("B'1", "P1"));
        System.Data.DataRow[] rows = app.GetTask("").Select("", "order_no, part_id");
        // Four enabled lines minus the closed one leaves three; sorted, the last is B'1/P2, so P1
        // was the line removed.
        Assert.Equal(3, rows.Length);
        Assert.Equal("P2", rows[2]["part_id"]);
    }
}
