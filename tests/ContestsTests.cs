/*
 * Exercises Cls_CONTESTS writes, reads and counts. Every contest is inserted with dates derived
 * from Start through a helper that takes the new key from getMaxIdAuto. The tests share the
 * database with the other "db" collection classes, and CountAndCheck deletes every contest. Rows
 * are therefore found by their own keys and names, and counts are compared before and after.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class ContestsTests
    {
        static readonly DateTime Start = new DateTime(2026, 5, 1, 8, 0, 0);

        /// <summary>
        /// Sets DatePost a week before Start, DateStart at Start and DateEnd a month after, and
        /// returns the highest Contest_ID as the new key.
        /// </summary>
        static int Insert(string name, bool hidden)
        {
            Assert.Equal(1, new Cls_CONTESTS(name, "Rules of " + name, Start.AddDays(-7), Start, Start.AddMonths(1), "Notes", hidden).doInsert());
            return Cls_CONTESTS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("Essay", false), b = Insert("Photo", false);

            // doUpdate writes every column from the object except Hidden. DateEnd is never set
            // here, so it comes back as default(DateTime), while Hidden stays false.
            new Cls_CONTESTS { Contest_ID_find = a, ContestName = "Essay 2", ContestContent = "New rules", DatePost = Start, DateStart = Start.AddDays(1), Notes = "N2", Hidden = true }.doUpdate();
            Cls_CONTESTS row = Cls_CONTESTS.getOject_Key(a);
            Assert.Equal(("Essay 2", "New rules", Start, Start.AddDays(1), default(DateTime), "N2", false),
                (row.ContestName, row.ContestContent, row.DatePost, row.DateStart, row.DateEnd, row.Notes, row.Hidden));

            // doUpdate_ALL writes Hidden as well, so the row becomes hidden with DateEnd two days
            // after Start.
            new Cls_CONTESTS("Essay 3", "Rules 3", Start, Start, Start.AddDays(2), "N3", true) { Contest_ID_find = a }.doUpdate_ALL();
            row = Cls_CONTESTS.getOject_Key(a);
            Assert.Equal(("Essay 3", Start.AddDays(2), "N3", true), (row.ContestName, row.DateEnd, row.Notes, row.Hidden));

            new Cls_CONTESTS { Contest_ID_find = b, Hidden = true }.doUpdateHidden();
            Assert.Equal(("Photo", true), (Cls_CONTESTS.getOject_Key(b).ContestName, Cls_CONTESTS.getOject_Key(b).Hidden));
            // The N prefix keeps the Vietnamese text intact, and the value must survive the key
            // move to b + 1000.
            Cls_CONTESTS.doSQL("UPDATE tbCONTESTS SET Notes = N'Đã chấm' WHERE Contest_ID = " + b);
            Cls_CONTESTS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Đã chấm", Cls_CONTESTS.getOject_Key(b + 1000).Notes);
            new Cls_CONTESTS { Contest_ID_find = a }.doDelete();
            Assert.Null(Cls_CONTESTS.getOject_Key(a));

            // Null content and notes insert fine, and updates from an object holding only the key
            // leave Notes null.
            Assert.Equal(1, new Cls_CONTESTS("No notes", null, Start, Start, Start, null, false).doInsert());
            int n = Cls_CONTESTS.getMaxIdAuto();
            Assert.Equal(1, new Cls_CONTESTS { Contest_ID_find = n }.doUpdate());
            Assert.Equal(1, new Cls_CONTESTS { Contest_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_CONTESTS.getOject_Key(n).Notes);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read contest A", false), b = Insert("Read contest B", true);

            Assert.Equal(Cls_CONTESTS.countRows(true) + Cls_CONTESTS.countRows(false), Cls_CONTESTS.getDataTable_My().Rows.Count);
            Assert.Equal("Rules of Read contest A", Cls_CONTESTS.getDataTable_My(a).Rows[0][Cls_CONTESTS.fn_ContestContent]);
            // getDataTable_My_stand includes DateEnd, here a month after Start.
            Assert.Equal(Start.AddMonths(1), Cls_CONTESTS.getDataTable_My_stand(b).Rows[0][Cls_CONTESTS.fn_DateEnd]);
            Assert.Contains(Cls_CONTESTS.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_CONTESTS.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_NULL has all eight columns of the table.
            Assert.Equal(8, Cls_CONTESTS.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_CONTESTS.getDataTable_ByTop("2").Rows.Count);

            DataTable where = Cls_CONTESTS.getDataTable_Where("ContestName LIKE 'Read contest%'", "Contest_ID DESC");
            Assert.Equal(new[] { b, a }, Cls_CONTESTS.getArrayObject(where).Select(c => c.Contest_ID));
            // getDataTable_Time takes any clause, here an IN list of both keys.
            Assert.Equal(2, Cls_CONTESTS.getDataTable_Time(" WHERE Contest_ID IN (" + a + "," + b + ")").Rows.Count);
            Assert.Equal(Start, Cls_CONTESTS.getDataTable_SQL_pro("SELECT DateStart FROM tbCONTESTS WHERE Contest_ID = " + a).Rows[0][0]);
            Cls_CONTESTS obj = Cls_CONTESTS.getOject_Key(b);
            Assert.Equal((b, Start.AddDays(-7), "Notes", true), (obj.Contest_ID, obj.DatePost, obj.Notes, obj.Hidden));
            Assert.Equal(Cls_CONTESTS.getDataTable_My().Rows.Count, Cls_CONTESTS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            Cls_CONTESTS.doSQL("DELETE FROM tbCONTESTS");
            Assert.Equal(0, Cls_CONTESTS.getMaxIdAuto());

            // Both contests are inserted hidden, matching countRows(true).
            int before = Cls_CONTESTS.countRows(true);
            int a = Insert("Count contest A", true), b = Insert("Count contest B", true);

            Assert.Equal(before + 2, Cls_CONTESTS.countRows(true));
            Assert.Equal(b, Cls_CONTESTS.getMaxIdAuto());
            Assert.True(Cls_CONTESTS.Exits_Key(a));
            Assert.False(Cls_CONTESTS.Exits_Key(-1));
            Assert.True(new Cls_CONTESTS { Contest_ID = b }.Exits_Key());
        }
    }
}
