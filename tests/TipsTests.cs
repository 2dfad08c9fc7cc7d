/*
 * Tests Cls_TIPS against the shared "db" database, using one fixed posting time for each row it
 * adds. It checks which fields each update method writes, that long content and null values
 * survive, and that a NULL DatePost reads back as default(DateTime). It also covers moving a key,
 * delete, the read and count methods and getMaxIdAuto. Insert takes the new id from getMaxIdAuto,
 * so the tests depend on the collection running them one at a time.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class TipsTests
    {
        /// <summary>
        /// The fixed time includes seconds, and the tests compare DatePost for exact equality after
        /// it round-trips through the database.
        /// </summary>
        static readonly DateTime Posted = new DateTime(2026, 3, 8, 9, 30, 15);

        /// <summary>
        /// The arguments are name, image (the name plus ".jpg"), content, posting time and Hidden.
        /// The helper asserts one affected row and returns the largest id.
        /// </summary>
        static int Insert(string name, string content, bool hidden)
        {
            Assert.Equal(1, new Cls_TIPS(name, name + ".jpg", content, Posted, hidden).doInsert());
            return Cls_TIPS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            // The 5000-character content of b comes back at full length, so it is not cut short on
            // the way in or out.
            int a = Insert("Tip one", "Drink water", false), b = Insert("Tip two", new string('x', 5000), false);
            Assert.Equal(5000, Cls_TIPS.getOject_Key(b).ContentTip.Length);

            // The next assertion shows that doUpdate writes name, content and date, and also
            // writes the unset IntroImage as null. Hidden stays false.
            new Cls_TIPS { Tip_ID_find = a, TipName = "Tip 1", ContentTip = "Sleep well", DatePost = Posted.AddDays(1), Hidden = true }.doUpdate();
            Cls_TIPS row = Cls_TIPS.getOject_Key(a);
            Assert.Equal(("Tip 1", null, "Sleep well", Posted.AddDays(1), false), (row.TipName, row.IntroImage, row.ContentTip, row.DatePost, row.Hidden));

            // doUpdate_ALL writes every field, Hidden included.
            new Cls_TIPS("Tip 1b", "b.jpg", "Walk", Posted, true) { Tip_ID_find = a }.doUpdate_ALL();
            row = Cls_TIPS.getOject_Key(a);
            Assert.Equal(("Tip 1b", "b.jpg", "Walk", Posted, true), (row.TipName, row.IntroImage, row.ContentTip, row.DatePost, row.Hidden));

            new Cls_TIPS { Tip_ID_find = b, Hidden = true }.doUpdateHidden();
            Assert.True(Cls_TIPS.getOject_Key(b).Hidden);
            // A NULL DatePost does not break loading after the key move. It reads back as
            // default(DateTime).
            Cls_TIPS.doSQL("UPDATE tbTIPS SET DatePost = NULL WHERE Tip_ID = " + b);
            Cls_TIPS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal(default(DateTime), Cls_TIPS.getOject_Key(b + 1000).DatePost);
            new Cls_TIPS { Tip_ID_find = a }.doDelete();
            Assert.False(Cls_TIPS.Exits_Key(a));

            // The insert accepts a null image and null content.
            Assert.Equal(1, new Cls_TIPS("No content", null, null, Posted, false).doInsert());
            int n = Cls_TIPS.getMaxIdAuto();
            // Both update methods return 1 when run from an object with no fields set. Afterwards
            // the content is null.
            Assert.Equal(1, new Cls_TIPS { Tip_ID_find = n }.doUpdate());
            Assert.Equal(1, new Cls_TIPS { Tip_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_TIPS.getOject_Key(n).ContentTip);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read tip A", "Content A", false), b = Insert("Read tip B", "Content B", true);

            Assert.Equal(Cls_TIPS.countRows(true) + Cls_TIPS.countRows(false), Cls_TIPS.getDataTable_My().Rows.Count);
            Assert.Equal("Content A", Cls_TIPS.getDataTable_My(a).Rows[0][Cls_TIPS.fn_ContentTip]);
            // getDataTable_My_stand returns DatePost as the stored posting time.
            Assert.Equal(Posted, Cls_TIPS.getDataTable_My_stand(b).Rows[0][Cls_TIPS.fn_DatePost]);
            Assert.Contains(Cls_TIPS.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_TIPS.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[Cls_TIPS.fn_Tip_ID] == b);
            // The table schema has six columns.
            Assert.Equal(6, Cls_TIPS.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_TIPS.getDataTable_ByTop("2").Rows.Count);

            // This result leaves out ContentTip, yet getArrayObject still builds objects from it.
            // Sorting by Tip_ID ascending gives A, then B.
            DataTable where = Cls_TIPS.getDataTable_Where("TipName LIKE 'Read tip%'", "Tip_ID");
            Assert.False(where.Columns.Contains(Cls_TIPS.fn_ContentTip));
            Assert.Equal(new[] { "Read tip A", "Read tip B" }, Cls_TIPS.getArrayObject(where).Select(t => t.TipName));
            Assert.Single(Cls_TIPS.getDataTable_Time(" WHERE Tip_ID = " + b).Rows);
            // The content is read through raw SQL because getDataTable_Where does not return that
            // column.
            Assert.Equal("Content B", Cls_TIPS.getDataTable_SQL_pro("SELECT ContentTip FROM tbTIPS WHERE Tip_ID = " + b).Rows[0][0]);
            Cls_TIPS obj = Cls_TIPS.getOject_Key(b);
            Assert.Equal((b, "Read tip B.jpg", Posted, true), (obj.Tip_ID, obj.IntroImage, obj.DatePost, obj.Hidden));
            Assert.Equal(Cls_TIPS.getDataTable_My().Rows.Count, Cls_TIPS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            // Deletes every tip so that getMaxIdAuto returns 0.
            Cls_TIPS.doSQL("DELETE FROM tbTIPS");
            Assert.Equal(0, Cls_TIPS.getMaxIdAuto());

            int before = Cls_TIPS.countRows(false);
            // Empty content strings are accepted on insert.
            int a = Insert("Count tip A", "", false), b = Insert("Count tip B", "", false);

            Assert.Equal(before + 2, Cls_TIPS.countRows(false));
            Assert.Equal(b, Cls_TIPS.getMaxIdAuto());
            Assert.True(Cls_TIPS.Exits_Key(a));
            Assert.False(Cls_TIPS.Exits_Key(-1));
            Assert.True(new Cls_TIPS { Tip_ID = b }.Exits_Key());
        }
    }
}
