/*
 * Exercises Cls_CITIES writes, reads and counts on the shared database, inserting rows through a
 * helper that returns getMaxIdAuto as the new key. Writes are checked by reading the row back by
 * key. Region numbers separate the tests' rows: ReadRecords uses region 4 and CountAndCheck uses
 * region 5 after deleting every city.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class CitiesTests
    {
        /// <summary>
        /// The returned key is the highest City_ID, which is this row only while no other insert
        /// runs in between.
        /// </summary>
        static int Insert(string name, int region, bool hidden)
        {
            Assert.Equal(1, new Cls_CITIES(name, region, hidden).doInsert());
            return Cls_CITIES.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("Hue", 1, false), b = Insert("Vinh", 1, false);

            // doUpdate writes CityName and Region_ID but not Hidden, so the row stays visible.
            new Cls_CITIES { City_ID_find = a, CityName = "Hue 2", Region_ID = 2, Hidden = true }.doUpdate();
            Cls_CITIES row = Cls_CITIES.getOject_Key(a);
            Assert.Equal(("Hue 2", 2, false), (row.CityName, row.Region_ID, row.Hidden));

            // doUpdate_ALL also writes Hidden, so all three values change.
            new Cls_CITIES { City_ID_find = a, CityName = "Hue 3", Region_ID = 3, Hidden = true }.doUpdate_ALL();
            row = Cls_CITIES.getOject_Key(a);
            Assert.Equal(("Hue 3", 3, true), (row.CityName, row.Region_ID, row.Hidden));

            // doUpdateHidden returns one affected row and leaves the name "Vinh" as it was.
            Assert.Equal(1, new Cls_CITIES { City_ID_find = b, Hidden = true }.doUpdateHidden());
            Assert.True(Cls_CITIES.getOject_Key(b).Hidden);
            Assert.Equal("Vinh", Cls_CITIES.getOject_Key(b).CityName);

            // A Region_ID set by raw SQL is read back before doUpdate_KEY moves the row to b +
            // 1000.
            Cls_CITIES.doSQL("UPDATE tbCITIES SET Region_ID = 9 WHERE City_ID = " + b);
            Assert.Equal(9, Cls_CITIES.getOject_Key(b).Region_ID);
            Cls_CITIES.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Vinh", Cls_CITIES.getOject_Key(b + 1000).CityName);

            // Deleting a does not touch the moved row b + 1000.
            new Cls_CITIES { City_ID_find = a }.doDelete();
            Assert.False(Cls_CITIES.Exits_Key(a));
            Assert.True(Cls_CITIES.Exits_Key(b + 1000));

            // A city with only Region_ID inserts with a null CityName, and updating it from an
            // object with only the key keeps it null.
            Assert.Equal(1, new Cls_CITIES { Region_ID = 1 }.doInsert());
            int n = Cls_CITIES.getMaxIdAuto();
            Assert.Equal(1, new Cls_CITIES { City_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_CITIES.getOject_Key(n).CityName);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Rach Gia", 4, false), b = Insert("Ca Mau", 4, true);

            Assert.Equal(Cls_CITIES.countRows(true) + Cls_CITIES.countRows(false), Cls_CITIES.getDataTable_My().Rows.Count);
            // The row for b carries Region_ID 4 as an int.
            Assert.Equal(4, Cls_CITIES.getDataTable_My(b).Rows[0][Cls_CITIES.fn_Region_ID]);
            Assert.Contains(Cls_CITIES.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[Cls_CITIES.fn_City_ID] == a);
            // Every row returned for true has Hidden set.
            Assert.All(Cls_CITIES.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => Assert.True((bool)r[Cls_CITIES.fn_Hidden]));
            // getDataTable_NULL has the table's four columns.
            Assert.Equal(4, Cls_CITIES.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_CITIES.getDataTable_ByTop("2").Rows.Count);

            DataTable where = Cls_CITIES.getDataTable_Where("Region_ID = 4", "CityName");
            // The order argument "CityName" sorts "Ca Mau" before "Rach Gia", although Rach Gia
            // was inserted first.
            Assert.Equal(new[] { "Ca Mau", "Rach Gia" }, Cls_CITIES.getArrayObject(where).Select(c => c.CityName));
            Assert.Equal(2, Cls_CITIES.getDataTable_Time(" WHERE Region_ID = 4").Rows.Count);
            // The raw query's count is aliased N and read back by that column name.
            Assert.Equal(2, (int)Cls_CITIES.getDataTable_SQL_pro("SELECT COUNT(*) AS N FROM tbCITIES WHERE Region_ID = 4").Rows[0]["N"]);
            Cls_CITIES obj = Cls_CITIES.getOject_Key(b);
            Assert.Equal((b, "Ca Mau", 4, true), (obj.City_ID, obj.CityName, obj.Region_ID, obj.Hidden));
            Assert.Equal(Cls_CITIES.getDataTable_My().Rows.Count, Cls_CITIES.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            Cls_CITIES.doSQL("DELETE FROM tbCITIES");
            Assert.Equal(0, Cls_CITIES.getMaxIdAuto());

            // Both new rows are visible, matching the countRows(false) filter.
            int before = Cls_CITIES.countRows(false);
            int a = Insert("Da Lat", 5, false), b = Insert("Nha Trang", 5, false);

            Assert.Equal(before + 2, Cls_CITIES.countRows(false));
            Assert.Equal(b, Cls_CITIES.getMaxIdAuto());
            Assert.True(Cls_CITIES.Exits_Key(a));
            Assert.True(new Cls_CITIES { City_ID = b }.Exits_Key());
            Assert.False(new Cls_CITIES { City_ID = -5 }.Exits_Key());
        }
    }
}
