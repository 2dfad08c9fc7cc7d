/*
 * Exercises Cls_CATEGORIES writes, reads and counts on the tables shared with the other "db"
 * collection classes. Rows are inserted through a helper that takes the new key from getMaxIdAuto.
 * Each write is checked by reading the row back with getOject_Key, which returns null once a key
 * no longer exists. CountAndCheck empties tbCATEGORIES, so the other tests rely only on their own
 * rows.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class CategoriesTests
    {
        /// <summary>
        /// Returns the highest Cat_ID as the new key, which is correct only while no other insert
        /// runs between the two calls.
        /// </summary>
        static int Insert(string name, bool hidden)
        {
            Assert.Equal(1, new Cls_CATEGORIES(name, hidden).doInsert());
            return Cls_CATEGORIES.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("News", false), b = Insert("Sport", false);

            // doUpdate writes CatName but not Hidden, so the row stays visible. doUpdate_ALL on
            // the next line writes both.
            new Cls_CATEGORIES { Cat_ID_find = a, CatName = "World news", Hidden = true }.doUpdate();
            Assert.Equal(("World news", false), (Cls_CATEGORIES.getOject_Key(a).CatName, Cls_CATEGORIES.getOject_Key(a).Hidden));
            new Cls_CATEGORIES { Cat_ID_find = a, CatName = "Local news", Hidden = true }.doUpdate_ALL();
            Assert.Equal(("Local news", true), (Cls_CATEGORIES.getOject_Key(a).CatName, Cls_CATEGORIES.getOject_Key(a).Hidden));
            // doUpdateHidden changes only Hidden, so the name "Sport" stays.
            new Cls_CATEGORIES { Cat_ID_find = b, Hidden = true }.doUpdateHidden();
            Assert.Equal(("Sport", true), (Cls_CATEGORIES.getOject_Key(b).CatName, Cls_CATEGORIES.getOject_Key(b).Hidden));

            // The N prefix keeps the Vietnamese text intact through the raw statement. The value
            // must then survive doUpdate_KEY moving the row to b + 1000.
            Cls_CATEGORIES.doSQL("UPDATE tbCATEGORIES SET CatName = N'Thể thao' WHERE Cat_ID = " + b);
            Cls_CATEGORIES.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Thể thao", Cls_CATEGORIES.getOject_Key(b + 1000).CatName);
            new Cls_CATEGORIES { Cat_ID_find = a }.doDelete();
            Assert.Null(Cls_CATEGORIES.getOject_Key(a));
            // After the key move, the old key b finds nothing.
            Assert.Null(Cls_CATEGORIES.getOject_Key(b));

            // A default object inserts with a null CatName, and doUpdate_ALL from an object with
            // only the key keeps it null.
            Assert.Equal(1, new Cls_CATEGORIES().doInsert());
            int n = Cls_CATEGORIES.getMaxIdAuto();
            Assert.Equal(1, new Cls_CATEGORIES { Cat_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_CATEGORIES.getOject_Key(n).CatName);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read cat A", false), b = Insert("Read cat B", true);

            Assert.Equal(Cls_CATEGORIES.countRows(true) + Cls_CATEGORIES.countRows(false), Cls_CATEGORIES.getDataTable_My().Rows.Count);
            Assert.Equal("Read cat A", Cls_CATEGORIES.getDataTable_My(a).Rows[0][Cls_CATEGORIES.fn_CatName]);
            Assert.Contains(Cls_CATEGORIES.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_CATEGORIES.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_Hidden(false) leaves out the hidden row b.
            Assert.DoesNotContain(Cls_CATEGORIES.getDataTable_Hidden(false).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_NULL returns the table's shape with no rows.
            Assert.Empty(Cls_CATEGORIES.getDataTable_NULL().Rows);
            Assert.Equal(2, Cls_CATEGORIES.getDataTable_ByTop("2").Rows.Count);

            DataTable where = Cls_CATEGORIES.getDataTable_Where("CatName LIKE 'Read cat%'", "Cat_ID DESC");
            // "Cat_ID DESC" is applied as given, putting b before a.
            Assert.Equal(new[] { b, a }, Cls_CATEGORIES.getArrayObject(where).Select(c => c.Cat_ID));
            Assert.Single(Cls_CATEGORIES.getDataTable_Time(" WHERE Cat_ID = " + a).Rows);
            Assert.Equal("Read cat B", Cls_CATEGORIES.getDataTable_SQL_pro("SELECT CatName FROM tbCATEGORIES WHERE Cat_ID = " + b).Rows[0][0]);
            Assert.True(Cls_CATEGORIES.getOject_Key(b).Hidden);
            Assert.Equal(Cls_CATEGORIES.getDataTable_My().Rows.Count, Cls_CATEGORIES.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            Cls_CATEGORIES.doSQL("DELETE FROM tbCATEGORIES");
            Assert.Equal(0, Cls_CATEGORIES.getMaxIdAuto());

            // Both rows are inserted hidden, matching the countRows(true) filter used before and
            // after.
            int before = Cls_CATEGORIES.countRows(true);
            int a = Insert("Count cat A", true), b = Insert("Count cat B", true);

            Assert.Equal(before + 2, Cls_CATEGORIES.countRows(true));
            Assert.Equal(b, Cls_CATEGORIES.getMaxIdAuto());
            Assert.True(Cls_CATEGORIES.Exits_Key(a));
            Assert.False(Cls_CATEGORIES.Exits_Key(0));
            Assert.True(new Cls_CATEGORIES { Cat_ID = b }.Exits_Key());
        }
    }
}
