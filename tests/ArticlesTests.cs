/*
 * Exercises Cls_ARTICLES against the live database: each test inserts its own rows through a
 * helper, then checks writes, reads, counts and the st_ZC_ queries by reading the rows back. The
 * classes in the "db" collection share the same tables, and CountAndCheck empties tbARTICLES. So
 * assertions pick rows by their own keys or names, or compare counts before and after, instead of
 * expecting fixed table contents.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    /// <summary>
    /// The xUnit "db" collection keeps these tests from running in parallel with the other classes
    /// that share that name and the same database.
    /// </summary>
    [Collection("db")]
    public class ArticlesTests
    {
        static readonly DateTime Posted = new DateTime(2026, 9, 2, 7, 45, 0);

        /// <summary>
        /// Inserts one full article and returns its key. getMaxIdAuto gives the highest Article_ID,
        /// so that is this row only while no other insert runs in between. After the name, the
        /// arguments fill IntroImage, MaterialMain, MaterialSecond, ContentArt, DatePost,
        /// CountAverage, DateUpdate, MarkAverage, Hidden, UserName, UserImage, CatName and CityName
        /// in that order, with City_ID fixed at 1.
        /// </summary>
        static int Insert(string name, int cat, int user, DateTime posted, string main, string second, bool hidden)
        {
            var article = new Cls_ARTICLES(cat, user, 1, name, name + ".jpg", main, second, "Body of " + name, posted, 3, posted.AddHours(1), 4.5,
                hidden, "writer", "writer.png", "Cat", "Hue");
            Assert.Equal(1, article.doInsert());
            return Cls_ARTICLES.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert("Rice", 1, 1, Posted, "rice", "salt", false), b = Insert("Tea", 1, 1, Posted, "tea", "sugar", false);

            // doUpdate writes every column from the object except Hidden. The null IntroImage,
            // CatName and CityName overwrite the inserted values, while Hidden stays false even
            // though the object sets true.
            var update = new Cls_ARTICLES(2, 3, 4, "Rice 2", null, "rice", null, "New body", Posted.AddDays(1), 7, Posted.AddDays(2), 3.25, true, "editor", null, null, null);
            update.Article_ID_find = a;
            update.doUpdate();
            Cls_ARTICLES row = Cls_ARTICLES.getOject_Key(a);
            Assert.Equal((2, 3, 4, "Rice 2", null, "New body", Posted.AddDays(1), 7, Posted.AddDays(2), 3.25, false, "editor", null, null),
                (row.Cat_ID, row.User_ID, row.City_ID, row.ArticleName, row.IntroImage, row.ContentArt, row.DatePost, row.CountAverage,
                 row.DateUpdate, row.MarkAverage, row.Hidden, row.UserName, row.CatName, row.CityName));

            // doUpdate_ALL, unlike doUpdate, also writes Hidden, so the row ends up hidden.
            update = new Cls_ARTICLES(5, 6, 7, "Rice 3", "r.jpg", "rice", "pepper", "Body 3", Posted, 8, Posted, 1.5, true, "chief", "c.png", "Food", "Hanoi");
            update.Article_ID_find = a;
            update.doUpdate_ALL();
            row = Cls_ARTICLES.getOject_Key(a);
            Assert.Equal(("Rice 3", "pepper", 1.5, true, "chief", "Food", "Hanoi"),
                (row.ArticleName, row.MaterialSecond, row.MarkAverage, row.Hidden, row.UserName, row.CatName, row.CityName));

            // doUpdateHidden returns the affected row count and changes only Hidden, so the name
            // "Tea" stays.
            Assert.Equal(1, new Cls_ARTICLES { Article_ID_find = b, Hidden = true }.doUpdateHidden());
            Assert.Equal(("Tea", true), (Cls_ARTICLES.getOject_Key(b).ArticleName, Cls_ARTICLES.getOject_Key(b).Hidden));
            // MarkAverage was 4.5 from Insert, so doubling gives 9.0. That value must survive
            // doUpdate_KEY moving the row from key b to b + 1000.
            Cls_ARTICLES.doSQL("UPDATE tbARTICLES SET MarkAverage = MarkAverage * 2 WHERE Article_ID = " + b);
            Cls_ARTICLES.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal(9.0, Cls_ARTICLES.getOject_Key(b + 1000).MarkAverage);
            new Cls_ARTICLES { Article_ID_find = a }.doDelete();
            Assert.Null(Cls_ARTICLES.getOject_Key(a));

            // An object with only Cat_ID and User_ID still inserts one row. Updating it from an
            // object with nothing but the key also affects one row and leaves ContentArt null.
            Assert.Equal(1, new Cls_ARTICLES { Cat_ID = 1, User_ID = 1 }.doInsert());
            int n = Cls_ARTICLES.getMaxIdAuto();
            Assert.Equal(1, new Cls_ARTICLES { Article_ID_find = n }.doUpdate());
            Assert.Equal(1, new Cls_ARTICLES { Article_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_ARTICLES.getOject_Key(n).ContentArt);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert("Read art A", 1, 1, Posted, "m", "n", false), b = Insert("Read art B", 1, 1, Posted, "m", "n", true);

            // getDataTable_My returns every row, hidden or not, so its count equals the sum of the
            // two countRows results.
            Assert.Equal(Cls_ARTICLES.countRows(true) + Cls_ARTICLES.countRows(false), Cls_ARTICLES.getDataTable_My().Rows.Count);
            Assert.Equal("Body of Read art A", Cls_ARTICLES.getDataTable_My(a).Rows[0][Cls_ARTICLES.fn_ContentArt]);
            Assert.Equal(4.5, Cls_ARTICLES.getDataTable_My_stand(b).Rows[0][Cls_ARTICLES.fn_MarkAverage]);
            Assert.Contains(Cls_ARTICLES.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_ARTICLES.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[0] == b);
            // getDataTable_NULL carries the table's full set of 18 columns.
            Assert.Equal(18, Cls_ARTICLES.getDataTable_NULL().Columns.Count);
            // getDataTable_ByTop takes the row limit as a string.
            Assert.Equal(2, Cls_ARTICLES.getDataTable_ByTop("2").Rows.Count);

            DataTable where = Cls_ARTICLES.getDataTable_Where("ArticleName LIKE 'Read art%'", "Article_ID DESC");
            // getDataTable_Where leaves out the ContentArt column, and its order argument is
            // applied as given, so "DESC" lists b before a.
            Assert.False(where.Columns.Contains(Cls_ARTICLES.fn_ContentArt));
            Assert.Equal(new[] { b, a }, Cls_ARTICLES.getArrayObject(where).Select(x => x.Article_ID));
            // getDataTable_Time takes its whole clause, leading " WHERE" included.
            Assert.Single(Cls_ARTICLES.getDataTable_Time(" WHERE Article_ID = " + a).Rows);
            Assert.Equal(Posted.AddHours(1), Cls_ARTICLES.getDataTable_SQL_pro("SELECT DateUpdate FROM tbARTICLES WHERE Article_ID = " + b).Rows[0][0]);
            Cls_ARTICLES obj = Cls_ARTICLES.getOject_Key(b);
            Assert.Equal((b, "m", 3, "writer.png", true), (obj.Article_ID, obj.MaterialMain, obj.CountAverage, obj.UserImage, obj.Hidden));
            Assert.Equal(Cls_ARTICLES.getDataTable_My().Rows.Count, Cls_ARTICLES.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            Cls_ARTICLES.doSQL("DELETE FROM tbARTICLES");
            // Right after every article is deleted, getMaxIdAuto returns 0 for the empty table.
            Assert.Equal(0, Cls_ARTICLES.getMaxIdAuto());

            int before = Cls_ARTICLES.countRows(false);
            // Both rows are visible, matching the countRows(false) filter used before and after.
            int a = Insert("Count art A", 1, 1, Posted, "m", "n", false), b = Insert("Count art B", 1, 1, Posted, "m", "n", false);

            Assert.Equal(before + 2, Cls_ARTICLES.countRows(false));
            Assert.Equal(b, Cls_ARTICLES.getMaxIdAuto());
            Assert.True(Cls_ARTICLES.Exits_Key(a));
            Assert.False(Cls_ARTICLES.Exits_Key(-1));
            // Exits_Key works both as a static check by key and as an instance check on
            // Article_ID.
            Assert.True(new Cls_ARTICLES { Article_ID = b }.Exits_Key());
        }

        [Fact]
        public void ArticleWithItsWritersUserName()
        {
            new Cls_USERS(1, "author_x", "x.png", "p", "Author X", "", "", "", false).doInsert();
            int user = Cls_USERS.getMaxIdAuto();
            int a = Insert("Authored", 1, user, Posted, "m", "n", false);

            // UserName comes back as "author_x" from the users row instead of the stored "writer",
            // while UserImage still comes from the article itself.
            Cls_ARTICLES article = Cls_ARTICLES.st_ZC_GetArticle_UserName_ById(a);
            Assert.Equal((a, "Authored", "author_x", "writer.png"), (article.Article_ID, article.ArticleName, article.UserName, article.UserImage));
            // An unknown key gives null rather than an empty object.
            Assert.Null(Cls_ARTICLES.st_ZC_GetArticle_UserName_ById(-1));
        }

        [Fact]
        public void ArticlesByDate()
        {
            new Cls_CATEGORIES("Dated A", false).doInsert();
            int catA = Cls_CATEGORIES.getMaxIdAuto();
            new Cls_CATEGORIES("Dated B", false).doInsert();
            int catB = Cls_CATEGORIES.getMaxIdAuto();
            // The day lies years after Posted, so the searched range holds only this test's
            // articles.
            var day = new DateTime(2031, 1, 10);
            int a = Insert("Day one", catA, 1, day.AddHours(9), "m", "n", false);
            int b = Insert("Day two", catA, 1, day.AddDays(1).AddHours(9), "m", "n", false);
            Insert("Day five", catB, 1, day.AddDays(4), "m", "n", false);

            // The range from day to day + 2 holds the articles at day 9:00 and day + 1 9:00 but
            // not the one at day + 4, returned in the order a, b.
            DataTable found = Cls_ARTICLES.st_ZC_Get_Articles_ByDate(day, day.AddDays(2));
            Assert.Equal(new[] { a, b }, Cls_ARTICLES.getArrayObject(found).Select(x => x.Article_ID));

            // Each category gets one row with its Cat_ID, its CatName and, in column 2, its count
            // of articles in the range. catB appears with 0 because its only article falls on day
            // + 4.
            DataTable perCategory = Cls_ARTICLES.st_ZC_Get_Articles_ByDate_GroupCat(day, day.AddDays(2));
            var counts = perCategory.Rows.Cast<DataRow>().ToDictionary(r => (int)r[Cls_CATEGORIES.fn_Cat_ID], r => (int)r[2]);
            Assert.Equal(2, counts[catA]);
            Assert.Equal(0, counts[catB]);
            Assert.Equal("Dated A", perCategory.Rows.Cast<DataRow>().Single(r => (int)r[0] == catA)[Cls_CATEGORIES.fn_CatName]);
        }

        [Fact]
        public void SuggestedArticles()
        {
            int a = Insert("Suggest A", 1, 1, Posted, "saffron", "rice", false);
            int b = Insert("Suggest B", 1, 1, Posted, "lemon", "cumin", false);
            Insert("Suggest C", 1, 1, Posted, "cumin", "saffron", true);
            Insert("Suggest D", 1, 1, Posted, "basil", "mint", false);

            // A keyword matches MaterialMain or MaterialSecond. a has main "saffron" and b has
            // second "cumin", C is hidden and D matches nothing, so only a and b come back.
            Assert.Equal(new[] { a, b }, Cls_ARTICLES.st_ZC_SuggestArticles("saffron", "cumin", "none").Select(x => x.Article_ID));
            // With no match the method returns null, not an empty array.
            Assert.Null(Cls_ARTICLES.st_ZC_SuggestArticles("x", "y", "z"));
        }
    }
}
