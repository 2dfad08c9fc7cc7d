/*
 * Tests Cls_REGIONS against the shared "db" database. It covers insert, the three update methods
 * and how each treats Hidden, raw SQL through doSQL, moving a key, delete, and the read, count and
 * existence methods. Each test adds its rows through Insert, which takes the newest id from
 * getMaxIdAuto. The last test shows that a statement the database rejects makes getDataTable_Where
 * return null, and that the failure is written to the database log file read by
 * StandInServer.LogLines.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class RegionsTests
    {
        /// <summary>
        /// Checks that exactly one row was affected, then takes the largest id as the new key. This
        /// relies on the collection running its tests one at a time.
        /// </summary>
        static int Insert(string name, bool hidden)
        {
            Assert.Equal(1, new Cls_REGIONS(name, hidden).doInsert());
            return Cls_REGIONS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("West", false), b = Insert("East", false);

            // doUpdate returns the affected count of 1. It renames the row but does not write
            // Hidden, which stays false.
            Assert.Equal(1, new Cls_REGIONS { Region_ID_find = a, RegionName = "West 2", Hidden = true }.doUpdate());
            Cls_REGIONS row = Cls_REGIONS.getOject_Key(a);
            Assert.Equal("West 2", row.RegionName);
            Assert.False(row.Hidden);

            new Cls_REGIONS { Region_ID_find = a, RegionName = "West 3", Hidden = true }.doUpdate_ALL();
            row = Cls_REGIONS.getOject_Key(a);
            Assert.Equal("West 3", row.RegionName);
            Assert.True(row.Hidden);

            // Only Hidden changes. The name "West 3" survives, although this object's RegionName
            // is null.
            Assert.Equal(1, new Cls_REGIONS { Region_ID_find = a, Hidden = false }.doUpdateHidden());
            Assert.False(Cls_REGIONS.getOject_Key(a).Hidden);
            Assert.Equal("West 3", Cls_REGIONS.getOject_Key(a).RegionName);

            // doSQL reports success as true. The N prefix lets the non-ASCII name come back
            // unchanged.
            Assert.True(Cls_REGIONS.doSQL("UPDATE tbREGIONS SET RegionName = N'Tây Bắc' WHERE Region_ID = " + a));
            Assert.Equal("Tây Bắc", Cls_REGIONS.getOject_Key(a).RegionName);

            // After the move the old key no longer exists, and the row is found under b + 1000
            // with its name intact.
            Cls_REGIONS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.False(Cls_REGIONS.Exits_Key(b));
            Assert.Equal("East", Cls_REGIONS.getOject_Key(b + 1000).RegionName);

            Assert.Equal(1, new Cls_REGIONS { Region_ID_find = a }.doDelete());
            Assert.Null(Cls_REGIONS.getOject_Key(a));
            Assert.NotNull(Cls_REGIONS.getOject_Key(b + 1000));

            // An object with no fields set can still be inserted. doUpdate_ALL then writes its
            // null name over the row, which shows that null fields are written too.
            Assert.Equal(1, new Cls_REGIONS().doInsert());
            int n = Cls_REGIONS.getMaxIdAuto();
            Assert.Equal(1, new Cls_REGIONS { Region_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_REGIONS.getOject_Key(n).RegionName);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read A", false), b = Insert("Read B", true);

            Assert.Equal(Cls_REGIONS.countRows(false) + Cls_REGIONS.countRows(true), Cls_REGIONS.getDataTable_My().Rows.Count);
            Assert.Equal("Read A", Cls_REGIONS.getDataTable_My(a).Rows[0][Cls_REGIONS.fn_RegionName]);
            // The key table holds exactly one column, the Region_ID values.
            DataTable keys = Cls_REGIONS.getDataTable_My_Key();
            Assert.Single(keys.Columns);
            Assert.Contains(keys.Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // The Hidden(true) filter contains b and excludes the visible row a.
            DataTable hidden = Cls_REGIONS.getDataTable_Hidden(true);
            Assert.Contains(hidden.Rows.Cast<DataRow>(), r => (int)r[Cls_REGIONS.fn_Region_ID] == b);
            Assert.DoesNotContain(hidden.Rows.Cast<DataRow>(), r => (int)r[Cls_REGIONS.fn_Region_ID] == a);

            // Gives the table schema with no rows: the columns Region_ID, RegionName and Hidden,
            // in that order.
            DataTable empty = Cls_REGIONS.getDataTable_NULL();
            Assert.Empty(empty.Rows);
            Assert.Equal(new[] { "Region_ID", "RegionName", "Hidden" }, empty.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, Cls_REGIONS.getDataTable_ByTop("2").Rows.Count);

            // The condition is passed without WHERE. Descending Region_ID puts "Read B" first
            // because it was inserted after "Read A".
            DataTable where = Cls_REGIONS.getDataTable_Where("RegionName LIKE N'Read %'", "Region_ID DESC");
            Assert.Equal(new[] { "Read B", "Read A" }, where.Rows.Cast<DataRow>().Select(r => (string)r[Cls_REGIONS.fn_RegionName]));
            Assert.Single(Cls_REGIONS.getDataTable_Time(" WHERE Region_ID = " + b).Rows);
            // Hidden comes back as a bool column, giving false for a and true for b.
            DataTable sql = Cls_REGIONS.getDataTable_SQL_pro("SELECT Hidden FROM tbREGIONS WHERE Region_ID IN (" + a + "," + b + ") ORDER BY Region_ID");
            Assert.Equal(new[] { false, true }, sql.Rows.Cast<DataRow>().Select(r => (bool)r[0]));

            Cls_REGIONS obj = Cls_REGIONS.getOject_Key(b);
            Assert.Equal(b, obj.Region_ID);
            Assert.Equal("Read B", obj.RegionName);
            Assert.True(obj.Hidden);
            // getArrayObject keeps the order of the rows in the table it is given.
            Assert.Equal(new[] { "Read B", "Read A" }, Cls_REGIONS.getArrayObject(where).Select(r => r.RegionName));
            Assert.Equal(Cls_REGIONS.getDataTable_My().Rows.Count, Cls_REGIONS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            // Empties the table so that getMaxIdAuto can be shown to return 0. Rows from the other
            // tests in this class go too.
            Cls_REGIONS.doSQL("DELETE FROM tbREGIONS");
            Assert.Equal(0, Cls_REGIONS.getMaxIdAuto());

            int before = Cls_REGIONS.countRows(true);
            int a = Insert("Count A", true), b = Insert("Count B", true);

            Assert.Equal(before + 2, Cls_REGIONS.countRows(true));
            Assert.Equal(b, Cls_REGIONS.getMaxIdAuto());
            Assert.True(b > a);
            Assert.True(Cls_REGIONS.Exits_Key(a));
            Assert.False(Cls_REGIONS.Exits_Key(-1));
            Assert.True(new Cls_REGIONS { Region_ID = b }.Exits_Key());
            // The instance check uses Region_ID, so -1 is reported as missing.
            Assert.False(new Cls_REGIONS { Region_ID = -1 }.Exits_Key());
        }

        [Fact]
        public void RefusedStatementIsLoggedAndAnsweredWithNull()
        {
            // The unknown column makes the database reject the query. The method answers with null
            // instead of throwing.
            Assert.Null(Cls_REGIONS.getDataTable_Where("NoSuchColumn = 1", ""));
            // The log line names both the table and the rejected column.
            Assert.Contains(StandInServer.LogLines(), l => l.Contains("tbREGIONS") && l.Contains("NoSuchColumn"));
        }
    }
}
