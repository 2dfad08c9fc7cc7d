/*
 * Exercises Cls_FEEDBACKS writes, reads and counts, plus the filters by article and user and the
 * per-article listing. Rows are inserted through a helper that returns the highest FeedBack_ID as
 * the new key. Each test keeps apart from the others in the shared database with its own article
 * and user numbers: 501/502, 601/602 and 701/702. CountAndCheck deletes every feedback.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class FeedbacksTests
    {
        static readonly DateTime Sent = new DateTime(2026, 10, 20, 18, 5, 0);

        /// <summary>
        /// The constructor order is user, article, content, date, hidden, UserName, UserImage and
        /// ArticleMark, and every row here gets a mark of 4.0.
        /// </summary>
        static int Insert(int user, int article, string content, DateTime sent, bool hidden)
        {
            Assert.Equal(1, new Cls_FEEDBACKS(user, article, content, sent, hidden, "reader", "reader.png", 4.0).doInsert());
            return Cls_FEEDBACKS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert(1, 1, "Nice", Sent, false), b = Insert(1, 1, "Great", Sent, false);

            // doUpdate writes every column but Hidden: the null UserImage replaces "reader.png"
            // and the mark becomes 2.5, while Hidden stays false.
            new Cls_FEEDBACKS(2, 3, "Nicer", Sent.AddDays(1), true, "reader2", null, 2.5) { FeedBack_ID_find = a }.doUpdate();
            Cls_FEEDBACKS row = Cls_FEEDBACKS.getOject_Key(a);
            Assert.Equal((2, 3, "Nicer", Sent.AddDays(1), false, "reader2", null, 2.5),
                (row.User_ID, row.Article_ID, row.FeedBackContent, row.FeedBackDate, row.Hidden, row.UserName, row.UserImage, row.ArticleMark));

            // doUpdate_ALL also writes Hidden, so the row becomes hidden.
            new Cls_FEEDBACKS(2, 3, "Nicest", Sent, true, "reader3", "r3.png", 5.0) { FeedBack_ID_find = a }.doUpdate_ALL();
            row = Cls_FEEDBACKS.getOject_Key(a);
            Assert.Equal(("Nicest", true, "r3.png", 5.0), (row.FeedBackContent, row.Hidden, row.UserImage, row.ArticleMark));

            // doUpdateHidden returns one affected row and keeps the content and the 4.0 mark.
            Assert.Equal(1, new Cls_FEEDBACKS { FeedBack_ID_find = b, Hidden = true }.doUpdateHidden());
            Assert.Equal(("Great", true, 4.0), (Cls_FEEDBACKS.getOject_Key(b).FeedBackContent, Cls_FEEDBACKS.getOject_Key(b).Hidden, Cls_FEEDBACKS.getOject_Key(b).ArticleMark));
            // The N prefix keeps the Vietnamese text intact through the raw statement and the
            // later key move.
            Cls_FEEDBACKS.doSQL("UPDATE tbFEEDBACKS SET FeedBackContent = N'Hay quá' WHERE FeedBack_ID = " + b);
            Cls_FEEDBACKS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Hay quá", Cls_FEEDBACKS.getOject_Key(b + 1000).FeedBackContent);
            new Cls_FEEDBACKS { FeedBack_ID_find = a }.doDelete();
            Assert.Null(Cls_FEEDBACKS.getOject_Key(a));

            // A null content inserts fine, and updates from an object holding only the key leave
            // UserImage null.
            Assert.Equal(1, new Cls_FEEDBACKS(1, 1, null, Sent, false, "reader", null, 4.0).doInsert());
            int n = Cls_FEEDBACKS.getMaxIdAuto();
            Assert.Equal(1, new Cls_FEEDBACKS { FeedBack_ID_find = n }.doUpdate());
            Assert.Equal(1, new Cls_FEEDBACKS { FeedBack_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_FEEDBACKS.getOject_Key(n).UserImage);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert(1, 1, "Read fb A", Sent, false), b = Insert(1, 1, "Read fb B", Sent, true);

            Assert.Equal(Cls_FEEDBACKS.countRows(true) + Cls_FEEDBACKS.countRows(false), Cls_FEEDBACKS.getDataTable_My().Rows.Count);
            Assert.Equal("Read fb A", Cls_FEEDBACKS.getDataTable_My(a).Rows[0][Cls_FEEDBACKS.fn_FeedBackContent]);
            Assert.Contains(Cls_FEEDBACKS.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_FEEDBACKS.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_NULL has all nine columns of the table.
            Assert.Equal(9, Cls_FEEDBACKS.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_FEEDBACKS.getDataTable_ByTop("2").Rows.Count);

            // The "DESC" order is applied as given, so b comes before a.
            DataTable where = Cls_FEEDBACKS.getDataTable_Where("FeedBackContent LIKE 'Read fb%'", "FeedBack_ID DESC");
            Assert.Equal(new[] { b, a }, Cls_FEEDBACKS.getArrayObject(where).Select(f => f.FeedBack_ID));
            Assert.Single(Cls_FEEDBACKS.getDataTable_Time(" WHERE FeedBack_ID = " + b).Rows);
            Assert.Equal(Sent, Cls_FEEDBACKS.getDataTable_SQL_pro("SELECT FeedBackDate FROM tbFEEDBACKS WHERE FeedBack_ID = " + a).Rows[0][0]);
            Cls_FEEDBACKS obj = Cls_FEEDBACKS.getOject_Key(b);
            Assert.Equal((b, "reader", 4.0, true), (obj.FeedBack_ID, obj.UserName, obj.ArticleMark, obj.Hidden));
            Assert.Equal(Cls_FEEDBACKS.getDataTable_My().Rows.Count, Cls_FEEDBACKS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            Cls_FEEDBACKS.doSQL("DELETE FROM tbFEEDBACKS");
            Assert.Equal(0, Cls_FEEDBACKS.getMaxIdAuto());

            int before = Cls_FEEDBACKS.countRows(false);
            int a = Insert(1, 1, "Count fb A", Sent, false), b = Insert(1, 1, "Count fb B", Sent, false);

            Assert.Equal(before + 2, Cls_FEEDBACKS.countRows(false));
            Assert.Equal(b, Cls_FEEDBACKS.getMaxIdAuto());
            Assert.True(Cls_FEEDBACKS.Exits_Key(a));
            Assert.False(Cls_FEEDBACKS.Exits_Key(-1));
            Assert.True(new Cls_FEEDBACKS { FeedBack_ID = b }.Exits_Key());
        }

        [Fact]
        public void FeedbacksByArticleAndUser()
        {
            int a = Insert(501, 601, "u501 a601", Sent, false);
            int b = Insert(502, 601, "u502 a601", Sent, true);
            int c = Insert(501, 602, "u501 a602", Sent, false);

            // false drops the hidden b of article 601, while the default includes it on the next
            // line.
            Assert.Equal(new[] { a }, Cls_FEEDBACKS.getArrayObject(Cls_FEEDBACKS.getDataTable_With_Article_ID(601, false)).Select(f => f.FeedBack_ID));
            Assert.Equal(new[] { a, b }, Cls_FEEDBACKS.getArrayObject(Cls_FEEDBACKS.getDataTable_With_Article_ID(601)).Select(f => f.FeedBack_ID));
            // With true, only the hidden feedback b of article 601 is counted.
            Assert.Equal(1, Cls_FEEDBACKS.countByArticle_ID(601, true));
            // User 501 has visible feedback a on article 601 and c on article 602.
            Assert.Equal(new[] { a, c }, Cls_FEEDBACKS.getArrayObject(Cls_FEEDBACKS.getDataTable_With_User_ID(501, false)).Select(f => f.FeedBack_ID));
            Assert.Equal(new[] { b }, Cls_FEEDBACKS.getArrayObject(Cls_FEEDBACKS.getDataTable_With_User_ID(502)).Select(f => f.FeedBack_ID));
            Assert.Equal(2, Cls_FEEDBACKS.countByUser_ID(501, false));
            // Only c pairs article 602 with user 501, and user 502 has none on article 602.
            Assert.Equal(new[] { c }, Cls_FEEDBACKS.getArrayObject(Cls_FEEDBACKS.getDataTable_With_Article_ID_User_ID(602, 501)).Select(f => f.FeedBack_ID));
            Assert.Equal(0, Cls_FEEDBACKS.count_With_Article_ID_User_ID(602, 502));
        }

        [Fact]
        public void VisibleFeedbacksOfArticleNewestFirst()
        {
            int older = Insert(1, 701, "older", Sent, false);
            int newer = Insert(1, 701, "newer", Sent.AddHours(2), false);
            Insert(1, 701, "hidden", Sent.AddHours(3), true);
            Insert(1, 702, "other article", Sent, false);

            // Only visible feedback of article 701 is listed, newest FeedBackDate first. The
            // hidden one and the one on article 702 are left out.
            Assert.Equal(new[] { newer, older }, Cls_FEEDBACKS.st_ZC_FEEDBACKS_SelectByArticle_ID(701).Select(f => f.FeedBack_ID));
        }
    }
}
