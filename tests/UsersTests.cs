/*
 * Tests Cls_USERS against the shared "db" database. The Insert helper builds each user's image,
 * full name and email from the user name. The tests check which fields each update method writes,
 * moving a key and delete, and the read, count and role filters with and without Hidden. The last
 * test checks login lookup by name and password. Insert relies on getMaxIdAuto returning the
 * newest row, which holds because the collection runs its tests one at a time.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class UsersTests
    {
        static int Insert(int role, string name, string password, bool hidden)
        {
            Assert.Equal(1, new Cls_USERS(role, name, name + ".png", password, "Full " + name, "Hanoi", "0900", name + "@mail.vn", hidden).doInsert());
            return Cls_USERS.getMaxIdAuto();
        }

        [Fact]
        public void WriteRecords()
        {
            int a = Insert(1, "lan", "pw1", false), b = Insert(1, "minh", "pw2", false);

            // doUpdate writes the fields set here. It also writes FullName and UserImage, which
            // this object leaves unset, as null. Hidden is not written and stays false.
            new Cls_USERS { User_ID_find = a, Role_ID = 2, UserName = "lan2", Password = "pw3", Phone = "0911", Email = "l@x.vn", Hidden = true }.doUpdate();
            Cls_USERS row = Cls_USERS.getOject_Key(a);
            Assert.Equal((2, "lan2", "pw3", "0911", "l@x.vn", false), (row.Role_ID, row.UserName, row.Password, row.Phone, row.Email, row.Hidden));
            Assert.Null(row.FullName);
            Assert.Null(row.UserImage);

            // doUpdate_ALL writes every field, including Hidden, so the row ends with role 3 and
            // hidden true.
            new Cls_USERS(3, "lan3", "i.png", "pw4", "Nguyen Lan", "Hue", "0922", "lan@x.vn", true) { User_ID_find = a }.doUpdate_ALL();
            row = Cls_USERS.getOject_Key(a);
            Assert.Equal((3, "lan3", "Nguyen Lan", "Hue", true), (row.Role_ID, row.UserName, row.FullName, row.Address, row.Hidden));

            // doUpdateHidden returns 1 and leaves the name "minh".
            Assert.Equal(1, new Cls_USERS { User_ID_find = b, Hidden = true }.doUpdateHidden());
            Assert.Equal(("minh", true), (Cls_USERS.getOject_Key(b).UserName, Cls_USERS.getOject_Key(b).Hidden));
            // The N prefix keeps the non-ASCII full name, and the name moves with the row to key b
            // + 1000.
            Cls_USERS.doSQL("UPDATE tbUSERS SET FullName = N'Trần Minh' WHERE User_ID = " + b);
            Cls_USERS.doUpdate_KEY(b.ToString(), (b + 1000).ToString());
            Assert.Equal("Trần Minh", Cls_USERS.getOject_Key(b + 1000).FullName);
            new Cls_USERS { User_ID_find = a }.doDelete();
            Assert.Null(Cls_USERS.getOject_Key(a));

            // A user with only Role_ID set can be inserted. Both update methods then succeed and
            // write a null Password.
            Assert.Equal(1, new Cls_USERS { Role_ID = 1 }.doInsert());
            int n = Cls_USERS.getMaxIdAuto();
            Assert.Equal(1, new Cls_USERS { User_ID_find = n }.doUpdate());
            Assert.Equal(1, new Cls_USERS { User_ID_find = n }.doUpdate_ALL());
            Assert.Null(Cls_USERS.getOject_Key(n).Password);
        }

        [Fact]
        public void ReadRecords()
        {
            int a = Insert(7, "read_a", "p", false), b = Insert(7, "read_b", "p", true);

            Assert.Equal(Cls_USERS.countRows(true) + Cls_USERS.countRows(false), Cls_USERS.getDataTable_My().Rows.Count);
            Assert.Equal("read_a@mail.vn", Cls_USERS.getDataTable_My(a).Rows[0][Cls_USERS.fn_Email]);
            Assert.Contains(Cls_USERS.getDataTable_My_Key().Rows.Cast<DataRow>(), r => (int)r[0] == b);
            Assert.Contains(Cls_USERS.getDataTable_Hidden(true).Rows.Cast<DataRow>(), r => (int)r[Cls_USERS.fn_User_ID] == b);
            // The table schema has ten columns.
            Assert.Equal(10, Cls_USERS.getDataTable_NULL().Columns.Count);
            Assert.Equal(2, Cls_USERS.getDataTable_ByTop("2").Rows.Count);

            // The condition is passed without WHERE. Sorting by name descending puts read_b first,
            // as long as role 7 has no other users.
            DataTable where = Cls_USERS.getDataTable_Where("Role_ID = 7", "UserName DESC");
            Assert.Equal(new[] { "read_b", "read_a" }, Cls_USERS.getArrayObject(where).Select(u => u.UserName));
            Assert.Equal(2, Cls_USERS.getDataTable_Time(" WHERE Role_ID = 7").Rows.Count);
            Assert.Equal("Full read_b", Cls_USERS.getDataTable_SQL_pro("SELECT FullName FROM tbUSERS WHERE User_ID = " + b).Rows[0][0]);
            Cls_USERS obj = Cls_USERS.getOject_Key(b);
            Assert.Equal((b, 7, "read_b.png", "Hanoi", "0900", true), (obj.User_ID, obj.Role_ID, obj.UserImage, obj.Address, obj.Phone, obj.Hidden));
            Assert.Equal(Cls_USERS.getDataTable_My().Rows.Count, Cls_USERS.getArrayObject().Length);
        }

        [Fact]
        public void CountAndCheck()
        {
            // Unlike the other classes, this test does not empty the table first. The count is
            // measured before the inserts instead.
            int before = Cls_USERS.countRows(false);
            int a = Insert(1, "count_a", "p", false), b = Insert(1, "count_b", "p", false);

            Assert.Equal(before + 2, Cls_USERS.countRows(false));
            Assert.Equal(b, Cls_USERS.getMaxIdAuto());
            Assert.True(Cls_USERS.Exits_Key(a));
            Assert.False(Cls_USERS.Exits_Key(-1));
            Assert.True(new Cls_USERS { User_ID = b }.Exits_Key());
        }

        [Fact]
        public void UsersOfRole()
        {
            // Role 42 gets one visible user (a) and one hidden user (b). Role 43 gets a user that
            // no role 42 filter should return.
            int a = Insert(42, "role_a", "p", false), b = Insert(42, "role_b", "p", true);
            Insert(43, "role_c", "p", false);

            Assert.Equal(new[] { a }, Cls_USERS.getArrayObject(Cls_USERS.getDataTable_With_Role_ID(42, false)).Select(u => u.User_ID));
            Assert.Equal(new[] { b }, Cls_USERS.getArrayObject(Cls_USERS.getDataTable_With_Role_ID(42, true)).Select(u => u.User_ID));
            // Without a Hidden argument both users come back, in id order here.
            Assert.Equal(new[] { a, b }, Cls_USERS.getArrayObject(Cls_USERS.getDataTable_With_Role_ID(42)).Select(u => u.User_ID));
            Assert.Equal(1, Cls_USERS.countByRole_ID(42, true));
            // A role with no users gives a count of 0.
            Assert.Equal(0, Cls_USERS.countByRole_ID(44, false));
        }

        [Fact]
        public void LogIn()
        {
            Insert(1, "login_a", "secret-a", false);
            int b = Insert(1, "login_b", "secret-b", false);

            // A matching name and password give back the user, with User_ID and FullName filled
            // in.
            Cls_USERS user = Cls_USERS.st_ZC_CheckLogin("login_b", "secret-b");
            Assert.Equal((b, "Full login_b"), (user.User_ID, user.FullName));
            // Another user's password does not match, so the result is null.
            Assert.Null(Cls_USERS.st_ZC_CheckLogin("login_b", "secret-a"));
        }
    }
}
