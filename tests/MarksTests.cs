/*
 * Tests Cls_MARKS against the database shared by the "db" collection. Each test adds rows through
 * Insert, which reads back the new id from getMaxIdAuto. The tests then check which columns each
 * update method writes, the key move, the delete and the read and count methods, with and without
 * the Hidden filter. The last test checks the two lookups by article and user, which return -1
 * when there is no match. Rows added by other tests stay in the table, so the filters use user and
 * article numbers that no other test uses.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    /// <summary>
    /// Joining the "db" collection puts this class under the shared server fixture, and its tests
    /// run one at a time with the other classes in the collection.
    /// </summary>
    [Collection("db")]
    public class MarksTests
    {
        /// <summary>
        /// Returns the id of the row it just added. This holds only because getMaxIdAuto gives the
        /// largest id and no other insert can run between the two calls.
        /// </summary>
        static int Insert(int user, int article, double mark, bool like, bool hidden)
        {
            Assert.Equal(1, new Cls_MARKS(user, article, mark, like, hidden).doInsert());
            return Cls_MARKS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert(1, 1, 3.5, false, false), b = Insert(1, 2, 4.0, true, false);

            // Although this object sets Hidden to true, the next assertion expects false: doUpdate
            // writes user, article, mark and like, but not Hidden.
            new Cls_MARKS(2, 3, 4.5, true, true) { Mark_ID_find = a }.doUpdate();
            Cls_MARKS row = Cls_MARKS.getOject_Key(a);
            Assert.Equal((2, 3, 4.5, true, false), (row.User_ID, row.Article_ID, row.ArticleMark, row.isLike, row.Hidden));
            // doUpdate_ALL also writes Hidden, so the row ends with mark 1.0, like false and
            // hidden true.
            new Cls_MARKS(2, 3, 1.0, false, true) { Mark_ID_find = a }.doUpdate_ALL();
            row = Cls_MARKS.getOject_Key(a);
            Assert.Equal((1.0, false, true), (row.ArticleMark, row.isLike, row.Hidden));

            // Only Hidden changes. Mark 4.0 stays, even though this object leaves ArticleMark at
            // its default.
            new Cls_MARKS { Mark_ID_find = b, Hidden = true }.doUpdateHidden();
            Assert.Equal((4.0, true), (Cls_MARKS.getOject_Key(b).ArticleMark, Cls_MARKS.getOject_Key(b).Hidden));
            Cls_MARKS.doSQL("UPDATE tbMARKS SET ArticleMark = 0.5 WHERE Mark_ID = " + b);
            // The old and new keys are passed as strings. If b is 7, the row moves to 1007 and
            // keeps the 0.5 written just before.
            Cls_MARKS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal(0.5, Cls_MARKS.getOject_Key(b + 1000).ArticleMark);
            new Cls_MARKS { Mark_ID_find = a }.doDelete();
            Assert.Null(Cls_MARKS.getOject_Key(a));
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert(801, 1, 2.0, false, false), b = Insert(801, 2, 3.0, true, true);

            // With no argument, getDataTable_My returns hidden and visible rows alike, so its
            // count equals the two countRows results added together.
            Assert.Equal(Cls_MARKS.countRows(true) + Cls_MARKS.countRows(false), Cls_MARKS.getDataTable_My().Rows.Count);
            Assert.Equal(2.0, Cls_MARKS.getDataTable_My(a).Rows[0][Cls_MARKS.fn_ArticleMark]);
            Assert.Contains(Cls_MARKS.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_MARKS.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Equal(6, Cls_MARKS.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_MARKS.getDataTable_ByTop("2").Rows.Count);

            // This method takes the condition without WHERE. Ordering by mark descending puts b
            // (3.0) before a (2.0), and getArrayObject keeps that row order.
            DataTable where = Cls_MARKS.getDataTable_Where("User_ID = 801", "ArticleMark DESC");
            Assert.Equal(new[] { b, a }, Cls_MARKS.getArrayObject(where).Select(m => m.Mark_ID));
            // Unlike getDataTable_Where, getDataTable_Time takes the whole clause, including a
            // leading space and the WHERE keyword.
            Assert.Equal(2, Cls_MARKS.getDataTable_Time(" WHERE User_ID = 801").Rows.Count);
            // The sum is 2.0 + 3.0 = 5.0 only while user 801 has no marks apart from these two.
            Assert.Equal(5.0, Cls_MARKS.getDataTable_SQL_pro("SELECT SUM(ArticleMark) FROM tbMARKS WHERE User_ID = 801").Rows[0][0]);
            Cls_MARKS obj = Cls_MARKS.getOject_Key(b);
            Assert.Equal((b, 801, 2, true, true), (obj.Mark_ID, obj.User_ID, obj.Article_ID, obj.isLike, obj.Hidden));
            Assert.Equal(Cls_MARKS.getDataTable_My().Rows.Count, Cls_MARKS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            // Deleting every mark shows that getMaxIdAuto returns 0 on an empty table. It also
            // removes rows added by the other tests in this class.
            Cls_MARKS.doSQL("DELETE FROM tbMARKS");
            Assert.Equal(0, Cls_MARKS.getMaxIdAuto());

            int before = Cls_MARKS.countRows(false);
            // The integer marks are widened to double. The same user and article pair is inserted
            // twice, and both inserts succeed.
            int a = Insert(1, 1, 1, false, false), b = Insert(1, 1, 2, false, false);

            Assert.Equal(before + 2, Cls_MARKS.countRows(false));
            Assert.Equal(b, Cls_MARKS.getMaxIdAuto());
            Assert.True(Cls_MARKS.Exits_Key(a));
            Assert.False(Cls_MARKS.Exits_Key(-1));
            // The instance form checks Mark_ID, not Mark_ID_find.
            Assert.True(new Cls_MARKS { Mark_ID = b }.Exits_Key());
        }

        [Fact]
        public void MarksByUserAndArticle()
        {
            // User 901 and article 911 are shared between rows so that each filter below picks a
            // different subset. Only b is hidden.
            int a = Insert(901, 911, 1, false, false);
            int b = Insert(902, 911, 2, false, true);
            int c = Insert(901, 912, 3, false, false);

            Assert.Equal(new[] { a, c }, Cls_MARKS.getArrayObject(Cls_MARKS.getDataTable_With_User_ID(901, false)).Select(m => m.Mark_ID));
            // The overload without a Hidden argument does not filter on Hidden, so hidden row b is
            // returned.
            Assert.Equal(new[] { b }, Cls_MARKS.getArrayObject(Cls_MARKS.getDataTable_With_User_ID(902)).Select(m => m.Mark_ID));
            Assert.Equal(2, Cls_MARKS.countByUser_ID(901, false));
            Assert.Equal(new[] { b }, Cls_MARKS.getArrayObject(Cls_MARKS.getDataTable_With_Article_ID(911, true)).Select(m => m.Mark_ID));
            Assert.Equal(new[] { a, b }, Cls_MARKS.getArrayObject(Cls_MARKS.getDataTable_With_Article_ID(911)).Select(m => m.Mark_ID));
            // Article 911 has rows a and b, but only a is visible, so the count is 1.
            Assert.Equal(1, Cls_MARKS.countByArticle_ID(911, false));
            Assert.Equal(new[] { c }, Cls_MARKS.getArrayObject(Cls_MARKS.getDataTable_With_User_ID_Article_ID(901, 912)).Select(m => m.Mark_ID));
            Assert.Equal(0, Cls_MARKS.count_With_User_ID_Article_ID(902, 912));
        }

        [Fact]
        public void UsersMarkOfArticle()
        {
            Insert(951, 961, 2.5, true, false);
            int b = Insert(952, 961, 4.5, false, false);

            // The argument order is article first, then user. The call returns the stored mark,
            // here 4.5.
            Assert.Equal(4.5, Cls_MARKS.st_ZC_CheckRateByUserArticle(961, 952));
            Assert.Equal(b, Cls_MARKS.st_ZC_GetMarkID_ByUserArticle(961, 952));
            // A pair with no mark gives -1 rather than an exception, whether the user (953) or the
            // article (962) is missing.
            Assert.Equal(-1, Cls_MARKS.st_ZC_CheckRateByUserArticle(961, 953));
            Assert.Equal(-1, Cls_MARKS.st_ZC_GetMarkID_ByUserArticle(962, 952));
        }
    }
}
