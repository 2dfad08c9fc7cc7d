/*
 * Tests Cls_ROLES against the shared "db" database. It covers insert, how doUpdate, doUpdate_ALL
 * and doUpdateHidden treat the name and Hidden, raw SQL, moving a key, delete, the read and count
 * methods, and getMaxIdAuto on an empty table. The last test shows that Cls_ROLES also serves the
 * unit-name lookup on tbHANGHOA. Insert relies on getMaxIdAuto returning the row it just added, so
 * the tests must not run at the same time as the others in the collection.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class RolesTests
    {
        /// <summary>
        /// Asserts that the insert affected one row, then takes the largest id as the new key.
        /// </summary>
        static int Insert(string name, bool hidden)
        {
            Assert.Equal(1, new Cls_ROLES(name, hidden).doInsert());
            return Cls_ROLES.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("Editor", false), b = Insert("Reader", false);

            // This object sets Hidden to true, but doUpdate leaves Hidden false and changes only
            // the name.
            new Cls_ROLES { Role_ID_find = a, RoleName = "Chief editor", Hidden = true }.doUpdate();
            Assert.Equal(("Chief editor", false), (Cls_ROLES.getOject_Key(a).RoleName, Cls_ROLES.getOject_Key(a).Hidden));
            new Cls_ROLES { Role_ID_find = a, RoleName = "Writer", Hidden = true }.doUpdate_ALL();
            Assert.Equal(("Writer", true), (Cls_ROLES.getOject_Key(a).RoleName, Cls_ROLES.getOject_Key(a).Hidden));
            // doUpdateHidden returns 1 and keeps the name "Reader".
            Assert.Equal(1, new Cls_ROLES { Role_ID_find = b, Hidden = true }.doUpdateHidden());
            Assert.Equal(("Reader", true), (Cls_ROLES.getOject_Key(b).RoleName, Cls_ROLES.getOject_Key(b).Hidden));

            Cls_ROLES.doSQL("UPDATE tbROLES SET RoleName = 'Guest' WHERE Role_ID = " + b);
            // The name "Guest", set by the raw statement just before, moves with the row to key b
            // + 1000.
            Cls_ROLES.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Guest", Cls_ROLES.getOject_Key(b + 1000).RoleName);
            new Cls_ROLES { Role_ID_find = a }.doDelete();
            Assert.False(Cls_ROLES.Exits_Key(a));

            // A default object inserts fine. doUpdate_ALL then writes its null RoleName into the
            // row.
            Assert.Equal(1, new Cls_ROLES().doInsert());
            int n = Cls_ROLES.getMaxIdAuto();
            Assert.Equal(1, new Cls_ROLES { Role_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_ROLES.getOject_Key(n).RoleName);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read role A", false), b = Insert("Read role B", true);

            // getDataTable_My with no argument includes hidden rows, so it matches the two counts
            // added together.
            Assert.Equal(Cls_ROLES.countRows(true) + Cls_ROLES.countRows(false), Cls_ROLES.getDataTable_My().Rows.Count);
            Assert.Equal("Read role A", Cls_ROLES.getDataTable_My(a).Rows[0][Cls_ROLES.fn_RoleName]);
            Assert.Contains(Cls_ROLES.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_ROLES.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // Roles have three columns in the table schema.
            Assert.Equal(3, Cls_ROLES.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_ROLES.getDataTable_ByTop("2").Rows.Count);

            // The condition is passed without WHERE and sorts by name descending, so "Read role B"
            // comes first.
            DataTable where = Cls_ROLES.getDataTable_Where("RoleName LIKE 'Read role%'", "RoleName DESC");
            Assert.Equal(new[] { "Read role B", "Read role A" }, Cls_ROLES.getArrayObject(where).Select(r => r.RoleName));
            Assert.Single(Cls_ROLES.getDataTable_Time(" WHERE Role_ID = " + b).Rows);
            // b is the largest key because it was the last insert. The raw query returns it as an
            // int.
            Assert.Equal(b, Cls_ROLES.getDataTable_SQL_pro("SELECT MAX(Role_ID) FROM tbROLES").Rows[0][0]);
            Assert.True(Cls_ROLES.getOject_Key(b).Hidden);
            Assert.Equal(Cls_ROLES.getDataTable_My().Rows.Count, Cls_ROLES.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            // Removes every role so that getMaxIdAuto returns 0.
            Cls_ROLES.doSQL("DELETE FROM tbROLES");
            Assert.Equal(0, Cls_ROLES.getMaxIdAuto());

            int before = Cls_ROLES.countRows(false);
            int a = Insert("Count role A", false), b = Insert("Count role B", false);

            Assert.Equal(before + 2, Cls_ROLES.countRows(false));
            Assert.Equal(b, Cls_ROLES.getMaxIdAuto());
            Assert.True(Cls_ROLES.Exits_Key(a));
            Assert.False(Cls_ROLES.Exits_Key(-1));
            Assert.True(new Cls_ROLES { Role_ID = b }.Exits_Key());
        }

        [Fact]
        public void UnitNameOfGoodsItem()
        {
            // doSQL runs both inserts as one batch separated by a semicolon.
            Cls_ROLES.doSQL("INSERT INTO tbHANGHOA (ID_HangHoa, TenDVT) VALUES (N'HH01', N'Hộp'); INSERT INTO tbHANGHOA (ID_HangHoa, TenDVT) VALUES (N'HH02', N'Cái')");

            // The lookup returns a table whose TenDVT column holds the value for the matching
            // ID_HangHoa.
            Assert.Equal("Cái", Cls_ROLES.st_UC_GetTenDVT_By_ID_HangHoa("HH02").Rows[0]["TenDVT"]);
            Assert.Equal("Hộp", Cls_ROLES.st_UC_GetTenDVT_By_ID_HangHoa("HH01").Rows[0]["TenDVT"]);
            // An id with no match gives an empty table, not null.
            Assert.Empty(Cls_ROLES.st_UC_GetTenDVT_By_ID_HangHoa("HH99").Rows);
        }
    }
}
