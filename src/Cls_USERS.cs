/*
 * Maps rows of the tbUSERS table to and from objects with one property per column, and wraps each
 * database call in a static or instance method. Each method opens its own connection from
 * AccessDB, runs one stored procedure or text command, and closes the connection in a finally
 * block, so calls share no connection state. Read methods return DataTable results, which
 * converDataRow_To_Object and getArrayObject turn into objects. Write methods read the instance's
 * properties and use User_ID_find to pick the target row. Most catch blocks write the SqlException
 * message to MyLog.Log_DB under the table name and rethrow it; a few return null or -1 instead.
 */
using System;
using System.Data.SqlClient;
using LibraryConnectDB;
using System.Data;

namespace Library.Business
{
    /// <summary>
    /// One instance carries the column values of a single user row. Instance methods send those
    /// values as stored procedure parameters. Static methods read rows and build instances, so both
    /// directions go through the same property set.
    /// </summary>
    public class Cls_USERS
    {
#region -- Constant Procedure --

        /// <summary>
        /// These names are used as command text with CommandType.StoredProcedure. Procedures such
        /// as st_USERS_Count and st_processSQL are written inline in their methods instead, so a
        /// renamed procedure may need changes in both places.
        /// </summary>
        protected const string st_USERS_Insert = "st_USERS_Insert";
        protected const string st_USERS_Update = "st_USERS_Update";
        protected const string st_USERS_Update_ALL = "st_USERS_Update_ALL";
        protected const string st_USERS_Update_Hidden = "st_USERS_Update_Hidden";
        protected const string st_USERS_Delete = "st_USERS_Delete";
        protected const string st_USERS_SelectAll = "st_USERS_SelectAll";
        protected const string st_USERS_SelectAll_Key = "st_USERS_SelectAll_Key";
        protected const string st_USERS_SelectByID = "st_USERS_SelectByID";
        protected const string st_USERS_SelectByID_Stand = "st_USERS_SelectByID_Stand";
        /// <summary>
        /// Used to build text SQL in getMaxIdAuto, getDataTable_ByTop and the WHERE helpers, and
        /// passed as the first argument of every log entry so failures can be grouped by table.
        /// </summary>
        protected const string TABLE_NAME = "tbUSERS";

#endregion

#region -- Public Constant --

        /// <summary>
        /// Each fn_ constant serves twice: as the DataRow column key in converDataRow_To_Object,
        /// and, prefixed with "@", as the stored procedure parameter name. Renaming one therefore
        /// changes both the column lookup and the parameter the procedure receives.
        /// </summary>
        public const string fn_User_ID = "User_ID";
        /// <summary>
        /// Each len_ value pairs its column with a size, for example 50 for UserName and 32 for
        /// Password.
        /// </summary>
        public const int len_User_ID = 4;

        public const string fn_Role_ID = "Role_ID";
        public const int len_Role_ID = 4;

        public const string fn_UserName = "UserName";
        public const int len_UserName = 50;

        public const string fn_UserImage = "UserImage";
        public const int len_UserImage = 120;

        public const string fn_Password = "Password";
        public const int len_Password = 32;

        public const string fn_FullName = "FullName";
        public const int len_FullName = 100;

        public const string fn_Address = "Address";
        public const int len_Address = 200;

        public const string fn_Phone = "Phone";
        public const int len_Phone = 20;

        public const string fn_Email = "Email";
        public const int len_Email = 50;

        public const string fn_Hidden = "Hidden";
        public const int len_Hidden = 1;

        #endregion

#region -- Protected Data --

        protected string sSQL;

#endregion

#region -- Private  Data --
        /// <summary>
        /// The key of the row that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete act on. It
        /// is kept apart from _user_ID, which only the instance Exits_Key and
        /// converDataRow_To_Object use. converDataRow_To_Object never sets it, so it stays 0 until
        /// a caller assigns it.
        /// </summary>
        private int _user_ID_find;
        private int _user_ID;
        private int _role_ID;
        private string _userName;
        private string _userImage;
        private string _password;
        private string _fullName;
        private string _address;
        private string _phone;
        private string _email;
        /// <summary>
        /// Maps to the bit column Hidden; true and false become 1 and 0 in every Bit parameter
        /// below.
        /// </summary>
        private bool _hidden;

#endregion

#region -- public Attribute --

        public int User_ID_find { get { return _user_ID_find; } set { _user_ID_find = value; } }
        public int User_ID { get { return _user_ID; } set { _user_ID = value; } }
        public int Role_ID { get { return _role_ID; } set { _role_ID = value; } }
        public string UserName { get { return _userName; } set { _userName = value; } }
        public string UserImage { get { return _userImage; } set { _userImage = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        public string FullName { get { return _fullName; } set { _fullName = value; } }
        public string Address { get { return _address; } set { _address = value; } }
        public string Phone { get { return _phone; } set { _phone = value; } }
        public string Email { get { return _email; } set { _email = value; } }
        public bool Hidden { get { return _hidden; } set { _hidden = value; } }

        #endregion

        /// <summary>
        /// Leaves both ids and Role_ID at 0, every string null and Hidden false; null strings are
        /// later sent as DBNull by the write methods.
        /// </summary>
        public Cls_USERS()
        {
        }

        /// <summary>
        /// Sets every column except User_ID and User_ID_find, which stay 0. This matches doInsert,
        /// which sends no User_ID parameter at all.
        /// </summary>
        public Cls_USERS(int role_id, string username, string userimage, string password, string fullname, string address, string phone, string email, bool hidden)
        {
            _role_ID = role_id;
            _userName = username;
            _userImage = userimage;
            _password = password;
            _fullName = fullname;
            _address = address;
            _phone = phone;
            _email = email;
            _hidden = hidden;
        }

#region -- Selete one --
        /// <summary>
        /// Đếm bao nhiêu dòng.
        /// </summary>
        /// <param name="Hidden"> Hidden = true : xóa không hoàn toàn; Hidden = false: xóa hoàn toàn; Hidden = null: xóa và không xóa.</param>
        /// <returns>Số dòng có trong câu lệnh select.</returns>
        /// <remarks>Hàm thường dùng vởi mục đích xác định số dòng để thiết lập phần tử của mảng đối tượng.</remarks>
        public static int countRows(bool Hidden)
        {
            // The scalar is unboxed with an (Int32) cast, so the procedure must return an int. A
            // null or differently typed scalar raises a cast or null-reference exception rather
            // than a SqlException, and the catch below does not log it.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_Count", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@" + fn_Hidden, SqlDbType.Bit).Value = Hidden;
            try
            {
                // The connection is opened inside try so that open failures are logged too. The
                // finally block closes it on the return path as well as on the throw path.
                Conn.Open();
                int kq = (Int32)cmd.ExecuteScalar();
                return kq;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Kiểm tra xem đã tồn tại dữ liệu hay chưa.
        /// </summary>
        /// <returns> true: dữ liệu đã tồn tại; false: ngược lại.</returns>
        public bool Exits_Key()
        {
            // Uses the User_ID property, not User_ID_find. It is true only when the count equals
            // exactly 1: a count of 0 gives false, and so would a count of 2.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_Count_Key", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@" + fn_User_ID, SqlDbType.Int).Value = User_ID;
                Conn.Open();
                if ((Int32)cmd.ExecuteScalar() == 1) return true;
                return false;
            }
            catch (SqlException ex) {  new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Kiểm tra xem đã tồn tại dữ liệu hay chưa.
        /// </summary>
        /// <param name="key_User_ID: "> PK cần tìm.</param>
        /// <returns> true: dữ liệu đã tồn tại; false: ngược lại.</returns>
        public static bool Exits_Key(Int32 key_User_ID)
        {
            // Same check as the instance overload, but the key comes from the argument, so no
            // object needs to be built first.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_Count_Key", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@" + fn_User_ID, SqlDbType.Int).Value = key_User_ID;
                Conn.Open();
                if ((Int32)cmd.ExecuteScalar() == 1) return true;
                return false;
            }
            catch (SqlException ex) {
                new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex;
            }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }

        }
        /// <summary>
        /// Lấy giá trị lớn nhất để sinh khóa.
        /// </summary>
        /// <returns>Giá trị lớn nhất để sinh khóa.</returns>
        public static int getMaxIdAuto()
        {
            // The text command reads the table directly. ISNULL turns the NULL that MAX returns on
            // an empty table into 0, so the cast to Int32 never meets DBNull. For ids 3 and 7 it
            // returns 7; for no rows it returns 0.
            SqlConnection Conn = new AccessDB().Conn;
            string sSQL = "SELECT ISNULL(MAX(" + fn_User_ID + "), 0)" +
                                     " FROM " + TABLE_NAME;
            SqlCommand cmd = new SqlCommand(sSQL, Conn);
            cmd.CommandType = CommandType.Text;
            try
            {
                Conn.Open();
                return (Int32)cmd.ExecuteScalar();
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }


#endregion

#region -- Selet datatable --
        /// <summary>
        /// Lấy về bảng dữ liệu rông.
        /// </summary>
        /// <returns>Bảng dữ liệu rỗng.</returns>
        public static DataTable getDataTable_NULL()
        {
            // TOP 0 returns no rows but still carries the column schema, so Fill yields an empty
            // DataTable with every tbUSERS column. New rows can then be added in the right shape.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("Select Top 0 * From tbUSERS", Conn);
            cmd.CommandType = CommandType.Text;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu với số dòng xác định.
        /// </summary>
        /// <param name="top: "> Số dòng cần lấy.</param>
        /// <returns>Bảng dữ liệu.</returns>
        public static DataTable getDataTable_ByTop(string top)
        {
            SqlConnection Conn = new AccessDB().Conn;
            // The row count goes in as a parameter rather than concatenated text. Convert.ToInt32
            // runs before the try block, so a non-numeric string throws FormatException without a
            // log entry. A null string converts to 0 and gives an empty table. For "10", at most
            // 10 rows come back, in no guaranteed order.
            SqlCommand cmd = new SqlCommand("Select Top (@top) * From " + TABLE_NAME, Conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add("@top", SqlDbType.Int).Value = Convert.ToInt32(top);
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu của dũ liệu chưa bị xóa trong bảng.
        /// </summary>
        /// <returns> Bảng dữ liệu với câu lệnh select nguyên gốc.</returns>
        public static DataTable getDataTable_My_Key()
        {
            // Same fill pattern as getDataTable_NULL, but driven by the st_USERS_SelectAll_Key
            // procedure with no parameters.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_SelectAll_Key, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu với thời gian xác định được xây dựng trước đó.
        /// </summary>
        /// <returns> Bảng dữ liệu.</returns>
        public static DataTable getDataTable_Time(string strWhere)
        {
            // strWhere is appended right after the table name with no separator. The caller must
            // supply the leading space and keyword, for example " WHERE Role_ID = 2". A
            // SqlException comes back as null here; getDataTable_SQL_pro has already logged it
            // before rethrowing.
            try
            {
                string sSQL = "SELECT * FROM " + TABLE_NAME + 
                              strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException ) { return null; } 
        }
        /// <summary>
        /// Lấy về bảng dữ liệu của bao gồm những dru66 liệu chưa bị xóa và điều kiện where.
        /// </summary>
        /// <returns>Câu lệnh select dữ liệu.</returns>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                // A blank argument drops its clause; otherwise the keyword is prefixed. Example:
                // strWhere "Role_ID = 2" and FieldSort "UserName" give "SELECT * FROM tbUSERS
                // WHERE Role_ID = 2 Order By UserName". A null argument throws
                // NullReferenceException at Trim, which the SqlException catch does not handle.
                if(FieldSort.Trim().Length==0) FieldSort=""; else FieldSort = " Order By " + FieldSort;
                if (strWhere.Trim().Length == 0) strWhere = ""; else strWhere = " WHERE " + strWhere;

                String sSQL = "SELECT * FROM " + TABLE_NAME + 
                              strWhere + FieldSort;
                // On a SqlException this returns null instead of rethrowing, so callers must test
                // the result before reading Rows.
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException) { return null; }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu trong bảng.
        /// </summary>
        /// <returns> Bảng dữ liệu với câu lệnh select được xây dựng trước đó.</returns>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            // Sends the whole statement text as the single @sSQL parameter to st_processSQL and
            // fills the table from whatever result set comes back. The log entry includes the
            // statement text as well as the message, so the failing query can be seen.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_processSQL", Conn);
            cmd.CommandType = CommandType.StoredProcedure;

            // Declared outside try so the finally block can reach it. DataTable.Dispose does not
            // clear rows, so the returned table still holds its data after finally runs.
            DataTable dt = new DataTable();
            try
            {
                cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, sSQL + " - " + ex.Message); throw ex; }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu trong bảng.
        /// </summary>
        /// <returns> Bảng dữ liệu với câu lệnh select nguyên gốc.</returns>
        public static DataTable getDataTable_My()
        {
            // Returns every row from st_USERS_SelectAll. getArrayObject() relies on this method to
            // build its full object list.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_SelectAll, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }

        /// <summary>
        /// Lấy về bảng dữ liệu trong bảng.
        /// </summary>
        /// <param name="Hidden"> Hidden = true : xóa không hoàn toàn; Hidden = false: xóa hoàn toàn; Hidden = null: xóa và không xóa.</param>
        /// <returns> Bảng dữ liệu với câu lệnh select nguyên gốc.</returns>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            // Filters by a single Hidden bit through st_USERS_SelectAll_Hidden. This is the only
            // read method that also disposes its adapter in finally.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_SelectAll_Hidden", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@" + fn_Hidden, SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally
            {
                if (da!= null) da.Dispose();
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu trong bảng.
        /// </summary>
        /// <param name="key_User_ID: "> PK cần tìm.</param>
        /// <returns> Bảng dữ liệu với câu lệnh select nguyên gốc.</returns>
        public static DataTable getDataTable_My(Int32 key_User_ID)
        {
            // The parameter is added after Conn.Open. Parameters are only sent when Fill executes
            // the command, so this order works the same as adding them first. getOject_Key reads
            // the first row of this result.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_SelectByID, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Conn.Open();
                cmd.Parameters.Add("@" + fn_User_ID, SqlDbType.Int).Value = key_User_ID;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Lấy về bảng dữ liệu trong bảng.
        /// </summary>
        /// <returns> Bảng dữ liệu với câu lệnh select.</returns>
        public static DataTable getDataTable_With_Role_ID(int Role_ID, bool Hidden)
        {
            // Sends both Role_ID and Hidden to st_USERS_SelectByRole_ID, so the result holds only
            // users of that role with the given Hidden state.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_SelectByRole_ID", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Role_ID", SqlDbType.Int).Value = Role_ID;
            cmd.Parameters.Add("@" + Cls_USERS.fn_Hidden, SqlDbType.Bit).Value = Hidden;
            try
            {
                Conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Without a Hidden argument it calls the _All procedure. Unlike its overload, a
        /// SqlException is logged and null is returned instead of rethrown, so callers must check
        /// for null.
        /// </summary>
        public static DataTable getDataTable_With_Role_ID(int Role_ID)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_SelectByRole_ID_All", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Role_ID", SqlDbType.Int).Value = Role_ID;
            try
            {
                Conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); return null; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }

        /// <summary>
        /// Đếm bao nhiêu dòng.
        /// </summary>
        /// <param name="Hidden"> Hidden = false: xóa và không xóa.</param>
        /// <returns>Số dòng có trong câu lệnh select.</returns>
        /// <remarks>Hàm thường dùng vởi mục đích xác định số dòng để thiết lập phần tử của mảng đối tượng.</remarks>
        public static int countByRole_ID(int Role_ID, bool Hidden)
        {
            // Counts users of one role with the given Hidden state. The (Int32) cast carries the
            // same requirement as countRows: the procedure must return an int scalar.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_USERS_CountByRole_ID", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Role_ID", SqlDbType.NVarChar).Value = Role_ID;
            cmd.Parameters.Add("@" + Cls_USERS.fn_Hidden, SqlDbType.Bit).Value = Hidden;
            try
            {
                Conn.Open();
                return (Int32)cmd.ExecuteScalar();
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }

#endregion

#region -- Create, Update, Delete --
        /// <summary>
        /// Thực hiện câu lệnh select: create, update, delete...
        /// </summary>
        /// <param name="sSQL: "> Câu lệnh thao tác với Database.</param>
        /// <returns>true: Không có lỗi nào xảy ra.</returns>
        public static Boolean doSQL(string sSQL)
        {
            // Uses the same st_processSQL route as getDataTable_SQL_pro but executes without
            // reading results. It returns true on success and never returns false; a failure
            // surfaces only as a rethrown SqlException, and this method writes no log entry.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_processSQL", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                Conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex) { throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Thực hiện thêm 1 record vào bảng.
        /// </summary>
        /// <returns> 1: thành công.</returns>
        public int doInsert()
        {
            // No User_ID is sent, so the stored procedure decides the new key. Every nullable
            // string uses (object)x ?? DBNull.Value because ADO.NET omits a parameter whose Value
            // is null, and the procedure would then fail with a missing-parameter error. The
            // method returns 1 on success regardless of how many rows were affected.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_Insert, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@" + fn_Role_ID, SqlDbType.Int).Value = Role_ID;
                cmd.Parameters.Add("@" + fn_UserName, SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_UserImage, SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_Password, SqlDbType.NChar).Value = (object)Password ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_FullName, SqlDbType.NVarChar).Value = (object)FullName ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_Address, SqlDbType.NVarChar).Value = (object)Address ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_Phone, SqlDbType.VarChar).Value = (object)Phone ?? DBNull.Value;
                cmd.Parameters.Add("@" + fn_Email, SqlDbType.VarChar).Value = (object)Email ?? DBNull.Value;
                // Sending Hidden lets a row be created already hidden when the property was set to
                // true beforehand.
                cmd.Parameters.Add("@" + fn_Hidden, SqlDbType.Bit).Value = Hidden;
                Conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Thực hiện cập nhật một dòng của bảng. update không tác động vào Key và Hidden
        /// </summary>
        /// <returns>1: thành công.</returns>
        public int doUpdate()
        {
            // Sends neither User_ID nor Hidden, so neither column is changed. The row is chosen by
            // the @User_ID_find parameter. The if/else pairs for UserImage, FullName and Address
            // have the same effect as the ?? form used on the other lines.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_Update, Conn);
            cmd.CommandType = CommandType.StoredProcedure;

           try
            {
                Conn.Open();
                // The parameter name is built as "@" + "User_ID" + "_find", giving @User_ID_find.
                // It must match the procedure's parameter name exactly.
                cmd.Parameters.Add("@" + Cls_USERS.fn_User_ID + "_find", SqlDbType.Int).Value = User_ID_find;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Role_ID, SqlDbType.Int).Value = Role_ID;
                cmd.Parameters.Add("@" + Cls_USERS.fn_UserName, SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                if (UserImage != null) cmd.Parameters.Add("@" + Cls_USERS.fn_UserImage, SqlDbType.NVarChar).Value = UserImage;
                else cmd.Parameters.Add("@" + Cls_USERS.fn_UserImage, SqlDbType.NVarChar).Value = DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Password, SqlDbType.NChar).Value = (object)Password ?? DBNull.Value;
                if (FullName != null) cmd.Parameters.Add("@" + Cls_USERS.fn_FullName, SqlDbType.NVarChar).Value = FullName;
                else cmd.Parameters.Add("@" + Cls_USERS.fn_FullName, SqlDbType.NVarChar).Value = DBNull.Value;
                if (Address != null) cmd.Parameters.Add("@" + Cls_USERS.fn_Address, SqlDbType.NVarChar).Value = Address;
                else cmd.Parameters.Add("@" + Cls_USERS.fn_Address, SqlDbType.NVarChar).Value = DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Phone, SqlDbType.VarChar).Value = (object)Phone ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Email, SqlDbType.VarChar).Value = (object)Email ?? DBNull.Value;
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Thực hiện cập nhật tất cả các trường của bảng.
        /// </summary>
        /// <returns>1: thành công.</returns>
        public int doUpdate_ALL()
        {
            // Same as doUpdate, but also sends Hidden, so the soft-delete flag is overwritten from
            // the object as well.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_Update_ALL, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Conn.Open();
                cmd.Parameters.Add("@" + Cls_USERS.fn_User_ID + "_find", SqlDbType.Int).Value = User_ID_find;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Role_ID, SqlDbType.Int).Value = Role_ID;
                cmd.Parameters.Add("@" + Cls_USERS.fn_UserName, SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_UserImage, SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Password, SqlDbType.NChar).Value = (object)Password ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_FullName, SqlDbType.NVarChar).Value = (object)FullName ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Address, SqlDbType.NVarChar).Value = (object)Address ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Phone, SqlDbType.VarChar).Value = (object)Phone ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Email, SqlDbType.VarChar).Value = (object)Email ?? DBNull.Value;
                cmd.Parameters.Add("@" + Cls_USERS.fn_Hidden, SqlDbType.Bit).Value = Hidden;
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Thực hiện cập nhật Khóa ngoại. cập nhật PK trong đó.
        /// </summary>
        /// <returns>1: thành công.</returns>
        public static int doUpdate_KEY(string Key_User_ID_Old, string Key_User_ID_New)
        {
            // Changes the primary key of one row through a parameterized text command. The string
            // arguments are assigned to Int parameters and converted only when the command
            // executes, so they must hold integer text such as "12". The method returns 1 even if
            // no row had the old key.
            SqlConnection Conn = new AccessDB().Conn;

            string sSQL = "Update " + TABLE_NAME + " Set User_ID=@User_ID_New Where User_ID=@User_ID_old";
            SqlCommand cmd = new SqlCommand(sSQL, Conn);
            cmd.CommandType = CommandType.Text;
            
            try
            {
                cmd.Parameters.Add("@User_ID_New", SqlDbType.Int).Value = Key_User_ID_New;
                cmd.Parameters.Add("@User_ID_old", SqlDbType.Int).Value = Key_User_ID_Old;
                Conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }

        /// <summary>
        /// Thực hiện cập nhật thuộc tính.
        /// </summary>
        /// <returns> 1: thành công; -1: thất bại.</returns>
        public int doUpdateHidden()
        {
            // Sets only the Hidden flag of the row whose key is User_ID_find. The value is sent
            // under the @User_ID parameter name. A SqlException is logged and turned into -1
            // instead of being thrown, so callers must check the return value.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_Update_Hidden, Conn); //Proc Cập nhật lại trang thái xóa.
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@" + fn_User_ID, SqlDbType.Int).Value = User_ID_find;
                cmd.Parameters.Add("@" + fn_Hidden, SqlDbType.Bit).Value = Hidden;
                Conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); return -1; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }
        /// <summary>
        /// Thực hiện xóa record.
        /// </summary>
        /// <returns>1: thành công.</returns>
        public int doDelete()
        {
            // Removes the row whose key is User_ID_find, which must be set first because
            // converDataRow_To_Object leaves it at 0. It returns 1 even when no row matched, since
            // the affected count is ignored.
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_USERS_Delete, Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@" + fn_User_ID, SqlDbType.Int).Value = User_ID_find;
                Conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex) { new MyLog.Log_DB().setLog(TABLE_NAME, ex.Message); throw ex; }
            finally { if (cmd != null) cmd.Dispose(); if (Conn != null) Conn.Close(); }
        }

        #endregion

#region -- Convert Data --
        /// <summary>
        /// Chuyển đổi biến dữ liệu thành Object.
        /// </summary>
        /// <param name="dr: "> Một hàng của bảng dữ liệu.</param>
        /// <returns> Trả về một Object.</returns>
        public static Cls_USERS converDataRow_To_Object(DataRow dr)
        {
            // Each column is read only if the row's table has it and the value is not DBNull. A
            // partial select or a null column therefore leaves the default: 0, null or false. The
            // casts need exact CLR types; for example, a bigint User_ID column would throw
            // InvalidCastException.
            Cls_USERS _obj = new Cls_USERS();
            // Checking Columns.Contains first is what allows rows from custom SELECT statements
            // with fewer columns to be converted.
            if (dr.Table.Columns.Contains(fn_User_ID))
            {
                if (dr[fn_User_ID] != System.DBNull.Value)
                    _obj.User_ID = (Int32)dr[fn_User_ID];
            }
            if (dr.Table.Columns.Contains(fn_Role_ID))
            {
                if (dr[fn_Role_ID] != System.DBNull.Value)
                    _obj.Role_ID = (Int32)dr[fn_Role_ID];
            }
            if (dr.Table.Columns.Contains(fn_UserName))
            {
                if (dr[fn_UserName] != System.DBNull.Value)
                    _obj.UserName = (String)dr[fn_UserName];
            }
            if (dr.Table.Columns.Contains(fn_UserImage))
            {
                if (dr[fn_UserImage] != System.DBNull.Value)
                    _obj.UserImage = (String)dr[fn_UserImage];
            }
            if (dr.Table.Columns.Contains(fn_Password))
            {
                if (dr[fn_Password] != System.DBNull.Value)
                    _obj.Password = (String)dr[fn_Password];
            }
            if (dr.Table.Columns.Contains(fn_FullName))
            {
                if (dr[fn_FullName] != System.DBNull.Value)
                    _obj.FullName = (String)dr[fn_FullName];
            }
            if (dr.Table.Columns.Contains(fn_Address))
            {
                if (dr[fn_Address] != System.DBNull.Value)
                    _obj.Address = (String)dr[fn_Address];
            }
            if (dr.Table.Columns.Contains(fn_Phone))
            {
                if (dr[fn_Phone] != System.DBNull.Value)
                    _obj.Phone = (String)dr[fn_Phone];
            }
            if (dr.Table.Columns.Contains(fn_Email))
            {
                if (dr[fn_Email] != System.DBNull.Value)
                    _obj.Email = (String)dr[fn_Email];
            }
            if (dr.Table.Columns.Contains(fn_Hidden))
            {
                if (dr[fn_Hidden] != System.DBNull.Value)
                    _obj.Hidden = (Boolean)dr[fn_Hidden];
            }
            return _obj;
        }
        /// <summary>
        /// Chuyển đổi hàng đầu tiên trong bảng thành đối tượng.
        /// </summary>
        /// <param name="key_User_ID: "> PK cần tìm.</param>
        /// <returns> Đối tượng của bảng.</returns>
        public static Cls_USERS getOject_Key(Int32 key_User_ID)
        {
            // Takes only the first row and returns null when the key matches nothing. Exceptions
            // from getDataTable_My(int) propagate unchanged.
            DataTable dt = getDataTable_My(key_User_ID);
            if (dt.Rows.Count > 0) return converDataRow_To_Object(dt.Rows[0]);
            return null;
        }

        /// <summary>
        /// Chuyển đổi DataTable thành mảng đối tượng.
        /// </summary>
        /// <param name="dt: "> Bảng dữ liệu.</param>
        /// <returns> Mảng đối tượng tương ứng bảng dữ liệu.</returns>
        public static Cls_USERS[] getArrayObject(DataTable dt)
        {
            // Zero rows gives null, not an empty array, so callers must check for null, as
            // st_ZC_CheckLogin does. A null table throws here.
            if (dt.Rows.Count == 0) return null;
            Cls_USERS[] ObjArr = new Cls_USERS[dt.Rows.Count];
            // The counter advances with the foreach, so array index i holds row i and the array
            // keeps the table's row order.
            Int32 i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ObjArr[i] = converDataRow_To_Object(dr);
                i++;
            }
            return ObjArr;
        }

        /// <summary>
        /// Chuyển đổi Câu lệnh Select rỗng thành mảng đối tượng.
        /// </summary>
        /// <returns> Mảng đối tượng tương ứng bảng dữ liệu.</returns>
        public static Cls_USERS[] getArrayObject()
        {
            // Loads every row through getDataTable_My and converts it. The result is null when the
            // table is empty.
            return Cls_USERS.getArrayObject(Cls_USERS.getDataTable_My());
        }
#endregion

        /// <summary>
        /// Passes the user name and password as NVarChar parameters to the st_ZC_CheckLogin
        /// procedure through DBcommon.getDataTable_produce. It returns the first matching row as an
        /// object, or null when no row comes back.
        /// </summary>
        public static Cls_USERS st_ZC_CheckLogin(string userName,string password)
        {
            DataTable dt;
            try
            {
                SqlParameter pr_User = new SqlParameter(fn_UserName, SqlDbType.NVarChar); pr_User.Value = userName;
                SqlParameter pr_Pass = new SqlParameter(fn_Password, SqlDbType.NVarChar); pr_Pass.Value = password;
                string sSQL = "st_ZC_CheckLogin";
                dt = DBcommon.getDataTable_produce(sSQL, pr_User, pr_Pass);
            }
            catch (Exception E)
            {
                // Any exception from the query is rethrown. A null return from this method
                // therefore means only that no row matched, never that the query failed.
                throw E;
            }
            // getArrayObject gives null for an empty result, which becomes the method's null
            // return. When several rows match, only the first is used.
            Cls_USERS[] ObjArr = Cls_USERS.getArrayObject(dt);
            if (ObjArr == null) return null;
            Cls_USERS OBJ = ObjArr[0];
            return OBJ;
        }

    }
}
