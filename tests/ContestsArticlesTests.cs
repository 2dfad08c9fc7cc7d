/*
 * Exercises Cls_CONTESTS_ARTICLES. Unlike the other tables, this one takes its key
 * Contest_Article_ID from the caller instead of generating it. Each test therefore uses its own
 * fixed range of keys and contest ids (101+, 201+, 301+, 401+) to keep apart from the others in
 * the shared database. Reads, counts and the filters by contest and article are checked against
 * those rows.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class ContestsArticlesTests
    {
        /// <summary>
        /// Returns the given id itself, since the key is supplied rather than read back with
        /// getMaxIdAuto.
        /// </summary>
        static int Insert(int id, int contest, int article, bool hidden)
        {
            Assert.Equal(1, new Cls_CONTESTS_ARTICLES(id, contest, article, hidden).doInsert());
            return id;
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert(101, 1, 1, false), b = Insert(102, 1, 2, false);

            // doUpdate also rewrites the key: the row at 101 moves to 111 and takes Contest_ID 2
            // and Article_ID 3, but Hidden stays false.
            new Cls_CONTESTS_ARTICLES(111, 2, 3, true) { Contest_Article_ID_find = a }.doUpdate();
            Assert.False(Cls_CONTESTS_ARTICLES.Exits_Key(a));
            Cls_CONTESTS_ARTICLES row = Cls_CONTESTS_ARTICLES.getOject_Key(111);
            Assert.Equal((2, 3, false), (row.Contest_ID, row.Article_ID, row.Hidden));

            // doUpdate_ALL likewise moves the key back from 111 to 101, and it also sets Hidden.
            new Cls_CONTESTS_ARTICLES(101, 4, 5, true) { Contest_Article_ID_find = 111 }.doUpdate_ALL();
            row = Cls_CONTESTS_ARTICLES.getOject_Key(a);
            Assert.Equal((4, 5, true), (row.Contest_ID, row.Article_ID, row.Hidden));

            new Cls_CONTESTS_ARTICLES { Contest_Article_ID_find = b, Hidden = true }.doUpdateHidden();
            Assert.Equal((2, true), (Cls_CONTESTS_ARTICLES.getOject_Key(b).Article_ID, Cls_CONTESTS_ARTICLES.getOject_Key(b).Hidden));
            // The Article_ID set by raw SQL must survive doUpdate_KEY moving b to 112.
            Cls_CONTESTS_ARTICLES.doSQL("UPDATE tbCONTESTS_ARTICLES SET Article_ID = 9 WHERE Contest_Article_ID = " + b);
            Cls_CONTESTS_ARTICLES.doUpdate_KEY(b.ToString(), "112");
            Assert.Equal(9, Cls_CONTESTS_ARTICLES.getOject_Key(112).Article_ID);
            new Cls_CONTESTS_ARTICLES { Contest_Article_ID_find = a }.doDelete();
            Assert.Null(Cls_CONTESTS_ARTICLES.getOject_Key(a));
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert(201, 21, 1, false), b = Insert(202, 21, 2, true);

            // getDataTable_My includes hidden rows, so its count equals both countRows results
            // added.
            Assert.Equal(Cls_CONTESTS_ARTICLES.countRows(true) + Cls_CONTESTS_ARTICLES.countRows(false), Cls_CONTESTS_ARTICLES.getDataTable_My().Rows.Count);
            Assert.Equal(21, Cls_CONTESTS_ARTICLES.getDataTable_My(a).Rows[0][Cls_CONTESTS_ARTICLES.fn_Contest_ID]);
            Assert.Contains(Cls_CONTESTS_ARTICLES.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_CONTESTS_ARTICLES.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_NULL has the table's four columns.
            Assert.Equal(4, Cls_CONTESTS_ARTICLES.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_CONTESTS_ARTICLES.getDataTable_ByTop("2").Rows.Count);

            DataTable where = Cls_CONTESTS_ARTICLES.getDataTable_Where("Contest_ID = 21", "Article_ID DESC");
            Assert.Equal(new[] { b, a }, Cls_CONTESTS_ARTICLES.getArrayObject(where).Select(x => x.Contest_Article_ID));
            Assert.Equal(2, Cls_CONTESTS_ARTICLES.getDataTable_Time(" WHERE Contest_ID = 21").Rows.Count);
            // The two links of contest 21 have Article_ID 1 and 2, so the sum is 3.
            Assert.Equal(3, (int)Cls_CONTESTS_ARTICLES.getDataTable_SQL_pro("SELECT SUM(Article_ID) AS S FROM tbCONTESTS_ARTICLES WHERE Contest_ID = 21").Rows[0]["S"]);
            Cls_CONTESTS_ARTICLES obj = Cls_CONTESTS_ARTICLES.getOject_Key(b);
            Assert.Equal((b, 21, 2, true), (obj.Contest_Article_ID, obj.Contest_ID, obj.Article_ID, obj.Hidden));
            Assert.Equal(Cls_CONTESTS_ARTICLES.getDataTable_My().Rows.Count, Cls_CONTESTS_ARTICLES.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            int before = Cls_CONTESTS_ARTICLES.countRows(false);
            int a = Insert(301, 31, 1, false), b = Insert(302, 31, 2, false);

            Assert.Equal(before + 2, Cls_CONTESTS_ARTICLES.countRows(false));
            Assert.True(Cls_CONTESTS_ARTICLES.Exits_Key(a));
            Assert.False(Cls_CONTESTS_ARTICLES.Exits_Key(-1));
            Assert.True(new Cls_CONTESTS_ARTICLES { Contest_Article_ID = b }.Exits_Key());
        }

        [Fact]
        public void LinksByContestAndArticle()
        {
            int a = Insert(401, 41, 51, false);
            int b = Insert(402, 42, 51, true);
            int c = Insert(403, 41, 52, false);

            // With false, only the visible links of contest 41 come back: a and c.
            Assert.Equal(new[] { a, c }, Cls_CONTESTS_ARTICLES.getArrayObject(Cls_CONTESTS_ARTICLES.getDataTable_With_Contest_ID(41, false)).Select(x => x.Contest_Article_ID));
            // Without the flag, the hidden link b of contest 42 is returned too.
            Assert.Equal(new[] { b }, Cls_CONTESTS_ARTICLES.getArrayObject(Cls_CONTESTS_ARTICLES.getDataTable_With_Contest_ID(42)).Select(x => x.Contest_Article_ID));
            Assert.Equal(2, Cls_CONTESTS_ARTICLES.countByContest_ID(41, false));
            // With true, only the hidden link b of article 51 is returned; without the flag, both
            // a and b are.
            Assert.Equal(new[] { b }, Cls_CONTESTS_ARTICLES.getArrayObject(Cls_CONTESTS_ARTICLES.getDataTable_With_Article_ID(51, true)).Select(x => x.Contest_Article_ID));
            Assert.Equal(new[] { a, b }, Cls_CONTESTS_ARTICLES.getArrayObject(Cls_CONTESTS_ARTICLES.getDataTable_With_Article_ID(51)).Select(x => x.Contest_Article_ID));
            // Only the visible link a is counted for article 51.
            Assert.Equal(1, Cls_CONTESTS_ARTICLES.countByArticle_ID(51, false));
            Assert.Equal(new[] { c }, Cls_CONTESTS_ARTICLES.getArrayObject(Cls_CONTESTS_ARTICLES.getDataTable_With_Article_ID_Contest_ID(52, 41)).Select(x => x.Contest_Article_ID));
            // No link joins article 52 to contest 42, so the count is 0.
            Assert.Equal(0, Cls_CONTESTS_ARTICLES.count_With_Article_ID_Contest_ID(52, 42));
        }
    }
}
