/*
 * Reads and writes rows of tbCONTESTS_ARTICLES, whose columns are Contest_Article_ID, Contest_ID,
 * Article_ID and Hidden, mostly through stored procedures and a few text queries. Static methods
 * return DataTables or integer counts for the whole table, a key, an article, a contest or a
 * hidden flag. Instance methods send the object's properties as parameters to insert, update, hide
 * or delete one row. Each database method creates its own connection from AccessDB, opens it, and
 * closes it in a finally block; most log a SqlException through Log_DB with the table name, then
 * rethrow it or return null or -1. converDataRow_To_Object and getArrayObject turn result rows
 * back into objects, and update, hide and delete locate their row through Contest_Article_ID_find,
 * so that property must be set before those calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LibraryConnectDB;
using MyLog;
using Library.Business;
namespace Library.Business
{
    //---------------------------------------------------------------------
    // Tên bảng      : tbCONTESTS_ARTICLES
    //---------------------------------------------------------------------
    public class Cls_CONTESTS_ARTICLES
    {
        #region Khai báo hằng số

        // Khai báo các Stored procedure
        protected const string st_CONTESTS_ARTICLES_Insert = "st_CONTESTS_ARTICLES_Insert";
        /// <summary>
        /// Procedure names used by the key-based and instance methods; the count and filter
        /// procedures further down are written as string literals where they are called.
        /// </summary>
        protected const string st_CONTESTS_ARTICLES_Update = "st_CONTESTS_ARTICLES_Update";
        protected const string st_CONTESTS_ARTICLES_Update_ALL = "st_CONTESTS_ARTICLES_Update_ALL";
        protected const string st_CONTESTS_ARTICLES_Update_Hidden = "st_CONTESTS_ARTICLES_Update_Hidden";
        protected const string st_CONTESTS_ARTICLES_Delete = "st_CONTESTS_ARTICLES_Delete";
        protected const string st_CONTESTS_ARTICLES_SelectAll = "st_CONTESTS_ARTICLES_SelectAll";
        protected const string st_CONTESTS_ARTICLES_SelectAll_Key = "st_CONTESTS_ARTICLES_SelectAll_Key";
        protected const string st_CONTESTS_ARTICLES_SelectByID = "st_CONTESTS_ARTICLES_SelectByID";
        protected const string st_CONTESTS_ARTICLES_SelectByID_Stand = "st_CONTESTS_ARTICLES_SelectByID_Stand";
        /// <summary>
        /// Passed to Log_DB.setLog with every logged error, tagging each log entry with this table.
        /// </summary>
        protected const string TABLE_NAME = "tbCONTESTS_ARTICLES";

        // Khai báo các trường
        public const string fn_Contest_Article_ID = "Contest_Article_ID";
        /// <summary>
        /// Paired with each column-name constant: 4 for the three int columns and 1 for the Hidden
        /// bit column.
        /// </summary>
        public const int len_Contest_Article_ID = 4;
        public const string fn_Contest_ID = "Contest_ID";
        public const int len_Contest_ID = 4;
        public const string fn_Article_ID = "Article_ID";
        public const int len_Article_ID = 4;
        public const string fn_Hidden = "Hidden";
        public const int len_Hidden = 1;
        #endregion
        #region Khai báo biến toàn cục
        // Biến tạm dùng xử lý chuổi
        protected string sSQL;
        #endregion
        #region Khai báo biến nội bộ

        // Tham số tìm kiếm
        private int _contest_Article_ID_find;
        // Các biến để chứa giá trị cho database
        private int _contest_Article_ID;
        /// <summary>
        /// Backing values for the public properties; they hold 0 and false until set directly,
        /// through the four-argument constructor, or by converDataRow_To_Object.
        /// </summary>
        private int _contest_ID;
        private int _article_ID;
        private bool _hidden;
        #endregion
        #region Các phương thức GET / SET

        public int Contest_Article_ID_find
        {
            get
            {
                return _contest_Article_ID_find;
            }// end get
            set
            {
                _contest_Article_ID_find = value;
            }// end set
        }


        /// <summary>
        /// Value written by doInsert and the update methods, and the key the instance Exits_Key
        /// looks up; doDelete and doUpdateHidden do not use it as their key.
        /// </summary>
        public int Contest_Article_ID
        {
            get
            {
                return _contest_Article_ID;
            }// end get
            set
            {
                _contest_Article_ID = value;
            }// end set
        }


        public int Contest_ID
        {
            get
            {
                return _contest_ID;
            }// end get
            set
            {
                _contest_ID = value;
            }// end set
        }


        public int Article_ID
        {
            get
            {
                return _article_ID;
            }// end get
            set
            {
                _article_ID = value;
            }// end set
        }


        /// <summary>
        /// Sent as a bit by doInsert, doUpdate_ALL and doUpdateHidden; doUpdate does not send it.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return _hidden;
            }// end get
            set
            {
                _hidden = value;
            }// end set
        }

        #endregion
        #region Khởi tạo

        /// <summary>
        /// Leaves every field at its default, 0 or false, which is also the starting state
        /// converDataRow_To_Object copies columns onto.
        /// </summary>
        public Cls_CONTESTS_ARTICLES()
        {

        }// end Cls_CONTESTS_ARTICLES

        // 
        // Khai báo tối thiểu các tham số bắt buột
        // phải có của một lớp.
        // 
        public Cls_CONTESTS_ARTICLES(int contest_article_id, int contest_id, int article_id, bool hidden)
        {
            // Lưu dữ liệu tương ứng vào các thuộc tính
            _contest_Article_ID = contest_article_id;
            // Contest_Article_ID_find is not assigned here, so an object built this way still
            // needs it set before doUpdate, doUpdate_ALL, doUpdateHidden or doDelete.
            _contest_ID = contest_id;
            _article_ID = article_id;
            _hidden = hidden;

        }// end Cls_CONTESTS_ARTICLES

        #endregion
        #region Các phương thức tĩnh

        public static int countRows(bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_Count", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

            try
            {
                conn.Open();
                // The cast needs the first column of the first result row to be an int; any other
                // type raises InvalidCastException, which the SqlException handler does not catch,
                // though finally still closes the connection.
                int i=(int)cmd.ExecuteScalar();
                return i;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Log first, then rethrow so the caller still sees the failure; the finally block
                // runs either way.
                throw (ex);
            }
            finally
            {
                // Runs on success, after the return value is computed, and on rethrow, so the
                // connection opened above is closed before the method returns.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Instance form of the key check, using the Contest_Article_ID property rather than
        /// Contest_Article_ID_find.
        /// </summary>
        public bool Exits_Key()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_Count_Key", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // Khai báo tham số
                    cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID;
                conn.Open();
                // Only a count of exactly 1 gives true; a count of 0, or any count above 1, gives
                // false.
                if ((int)cmd.ExecuteScalar() == 1)
                    return true;
                else
                    return false;

            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Static form of the same check for a key supplied by the caller, with the same rule: a
        /// procedure result of 1 returns true, 0 returns false.
        /// </summary>
        public static bool Exits_Key(int key_Contest_Article_ID)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_Count_Key", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = key_Contest_Article_ID;
                conn.Open();
                if ((int)cmd.ExecuteScalar() == 1)
                    return true;
                else
                    return false;

            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        // 
        // Hàm trả về 1 mẫu tin rỗng
        // 
        public static DataTable getDataTable_NULL()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Top 0 returns no rows but still fills the column schema, so the result is an empty
            // DataTable with the table's columns.
            SqlCommand cmd = new SqlCommand("Select Top 0 * From tbCONTESTS_ARTICLES", conn);
            cmd.CommandType = CommandType.Text;
            try
            {
                // Khai báo đối tượng adapter
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end getDataTable_NULL

        /// <summary>
        /// Returns at most the requested number of rows from a text query, in whatever order the
        /// server yields them.
        /// </summary>
        public static DataTable getDataTable_ByTop(string top)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("Select Top (@top) * From tbCONTESTS_ARTICLES", conn);
            cmd.CommandType = CommandType.Text;
            // top arrives as text but is bound to an Int parameter, so it is converted when the
            // command executes and must hold a whole number; for example "10" returns up to 10
            // rows.
            cmd.Parameters.Add("@top", SqlDbType.Int).Value = top;
            try
            {
                // Khai báo đối tượng adapter
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Returns whatever st_CONTESTS_ARTICLES_SelectAll_Key yields, with no parameters; a
        /// SqlException is logged and rethrown.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_SelectAll_Key, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // Khai báo đối tượng adapter
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Appends strWhere directly after the table name with no space or keyword added, so the
        /// caller passes the full tail.
        /// </summary>
        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                // Example: strWhere " WHERE Contest_ID = 3" gives "SELECT * FROM
                // tbCONTESTS_ARTICLES WHERE Contest_ID = 3"; an empty strWhere selects every row.
                string sSQL = "SELECT * FROM tbCONTESTS_ARTICLES" + strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a SELECT from optional filter and sort text and runs it through
        /// getDataTable_SQL_pro, returning null when that call raises a SqlException, which
        /// getDataTable_SQL_pro has already logged.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                string sSQL;
                // Blank or whitespace-only sort text adds nothing; otherwise " Order By " is put
                // in front of it. Both arguments must be non-null, because Trim is called on each.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else
                    FieldSort = " Order By " + FieldSort;

                // The same rule for the filter: blank text adds nothing, and any other text gets "
                // WHERE " in front, so the caller passes only the condition.
                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else
                    strWhere = " WHERE " + strWhere;

                // Example: strWhere "Hidden = 0" and FieldSort "Article_ID" give "SELECT * FROM
                // tbCONTESTS_ARTICLES WHERE Hidden = 0 Order By Article_ID"; two blank strings
                // give the bare SELECT.
                sSQL = "SELECT * FROM tbCONTESTS_ARTICLES" + strWhere + FieldSort;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends a complete SQL text to the st_processSQL procedure as one NVarChar parameter and
        /// fills a DataTable with the rows it yields. getDataTable_Time and getDataTable_Where both
        /// run their queries through here. Its log entry puts the SQL text before the error
        /// message, so the entry records which statement failed.
        /// </summary>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_processSQL", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                // Khai báo đối tượng adapter
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, sSQL + " - " + ex.Message);
                throw (ex);
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        // 
        // Phương thức trả về tất cả các mẫu tin.
        // 
        public static DataTable getDataTable_My()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Runs st_CONTESTS_ARTICLES_SelectAll with no parameters; getArrayObject() builds its
            // object array from this result.
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_SelectAll, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end getDataTable_My
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectAll_Hidden", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (da != null)
                    da.Dispose();
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Fetches the rows for one Contest_Article_ID through st_CONTESTS_ARTICLES_SelectByID;
        /// getOject_Key calls this and keeps only the first row. Fill finds the connection already
        /// open and leaves it open, and the finally block closes it.
        /// </summary>
        public static DataTable getDataTable_My(int key_Contest_Article_ID)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_SelectByID, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                conn.Open();
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = key_Contest_Article_ID;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end getDataTable_My
        /// <summary>
        /// Looks up rows for one article and contest pair. Unlike the procedure-based lookups that
        /// rethrow, a SqlException here is logged and turned into a null return, so callers must
        /// check for null as well as for zero rows.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID_Contest_ID(int Article_ID, int Contest_ID)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectBy_Article_ID_Contest_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Logged but not rethrown: null is returned here, and the finally block still
                // closes the connection.
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Returns the integer scalar from st_CONTESTS_ARTICLES_CountBy_Article_ID_Contest_ID for
        /// the pair; unlike the matching DataTable lookup above, it rethrows a SqlException after
        /// logging instead of returning null.
        /// </summary>
        public static int count_With_Article_ID_Contest_ID (int Article_ID, int Contest_ID)
        {

            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_CountBy_Article_ID_Contest_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
            try
            {
                conn.Open();
                return  (int)cmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }
                            
        /// <summary>
        /// Overload that filters by article and hidden flag and rethrows on SqlException; the
        /// single-argument overload below calls the _All procedure and returns null instead.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID, bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectByArticle_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Calls st_CONTESTS_ARTICLES_SelectByArticle_ID_All without a hidden flag; after logging a
        /// SqlException it returns null, so the result must be null-checked.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectByArticle_ID_All", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Returns the integer scalar from st_CONTESTS_ARTICLES_CountByArticle_ID for the article
        /// and hidden flag, rethrowing after logging on SqlException.
        /// </summary>
        public static int countByArticle_ID(int Article_ID, bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_CountByArticle_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Article_ID",SqlDbType.NVarChar).Value=Article_ID;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

            try
            {
                conn.Open();
                return  (int)cmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Contest-side match for the article lookup: it filters by contest and hidden flag and
        /// rethrows on SqlException, while the single-argument overload below returns null on
        /// SqlException.
        /// </summary>
        public static DataTable getDataTable_With_Contest_ID(int Contest_ID, bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectByContest_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        public static DataTable getDataTable_With_Contest_ID(int Contest_ID)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_SelectByContest_ID_All", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Returns the integer scalar from st_CONTESTS_ARTICLES_CountByContest_ID for the contest
        /// and hidden flag; it logs and rethrows on SqlException.
        /// </summary>
        public static int countByContest_ID(int Contest_ID, bool Hidden)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_CONTESTS_ARTICLES_CountByContest_ID", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Contest_ID", SqlDbType.NVarChar).Value = Contest_ID;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            
            try
            {
                conn.Open();
                return  (int)cmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        

        // 
        // Các phương thức thực hiện thao tác với dữ liệu
        //
        public static bool doSQL(string sSQL)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Runs a statement given as text through st_processSQL without reading any result. It
            // returns true whenever execution completes.
            SqlCommand cmd = new SqlCommand("st_processSQL", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;

            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                // Rethrown without the Log_DB entry the other methods write, so failures from this
                // method leave no entry in the table log.
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end doSQL
        #endregion
        #region Các phương thức

        // 
        // Phương thức chèn mẫu tin
        // 
        public int doInsert()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Sends all four properties, including the caller-chosen Contest_Article_ID, to the
            // insert procedure.
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_Insert, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID;
                cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
                cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                conn.Open();
                cmd.ExecuteNonQuery();
                // The method either returns 1 or throws after logging, so callers cannot get any
                // other value from it.
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end doInsert

        //
        // Phương thức cập nhật
        //
        public int doUpdate()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Sends the row key in Contest_Article_ID_find plus the new Contest_Article_ID,
            // Contest_ID and Article_ID. Hidden is not passed, so doUpdate_ALL or doUpdateHidden
            // is needed to change that column.
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_Update, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                conn.Open();
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID_find", SqlDbType.Int).Value = Contest_Article_ID_find;
                // Example: with Contest_Article_ID_find = 5 and Contest_Article_ID = 9, the
                // procedure receives 5 as @Contest_Article_ID_find and 9 as @Contest_Article_ID,
                // both as separate parameters.
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID;
                cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
                cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                cmd.ExecuteNonQuery();
                // 1 is returned whenever ExecuteNonQuery completes, whatever number of rows it
                // affected.
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end doUpdate


        //
        // Phương thức cập nhật tất cả
        //
        public int doUpdate_ALL()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Same parameters as doUpdate, plus Hidden; Contest_Article_ID_find must hold the key
            // of the row to change.
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_Update_ALL, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                conn.Open();
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID_find", SqlDbType.Int).Value = Contest_Article_ID_find;
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID;
                cmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
                cmd.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        // 
        // Phương thức cập nhật trường nằm trong khóa chính
        // 
        public static int doUpdate_KEY(string Key_Contest_Article_ID_Old, string Key_Contest_Article_ID_New)
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Plain-text UPDATE that moves one row from the old key to the new one, independent of
            // any instance state.
            string sql = "Update tbCONTESTS_ARTICLES Set Contest_Article_ID=@Contest_Article_ID_New Where Contest_Article_ID=@Contest_Article_ID_old";
            // Both keys arrive as strings but are bound to Int parameters, so they are converted
            // when the command runs and must be whole numbers; for example "5" and "9" change key
            // 5 to 9.
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandType = CommandType.Text;

            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID_New", SqlDbType.Int).Value = Key_Contest_Article_ID_New;
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID_old", SqlDbType.Int).Value = Key_Contest_Article_ID_Old;

                conn.Open();
                cmd.ExecuteNonQuery();
                // 1 is returned even if no row had the old key, because the row count from
                // ExecuteNonQuery is not read.
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end doUpdateKEY
        public int doUpdateHidden()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_Update_Hidden, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID_find;
                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Unlike the other write methods, a SqlException is not rethrown: after logging
                // the method returns -1, so callers tell success from failure by 1 versus -1.
                return -1;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        //
        // Phương thức xóa
        //
        public int doDelete()
        {
            // Tạo đối tượng và kết nối cơ sở dữ liệu
            SqlConnection conn = new AccessDB().Conn;
            // Deletes by Contest_Article_ID_find, not by the Contest_Article_ID property, so an
            // object filled only by the constructor or by converDataRow_To_Object sends key 0
            // unless the find key is set first.
            SqlCommand cmd = new SqlCommand(st_CONTESTS_ARTICLES_Delete, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                // Khai báo tham số
                cmd.Parameters.Add("@Contest_Article_ID", SqlDbType.Int).Value = Contest_Article_ID_find;

                conn.Open();
                cmd.ExecuteNonQuery();
                // Returns 1 once the procedure completes, whether or not a row was removed; a
                // SqlException is logged and rethrown.
                return 1;
            }
            catch (SqlException ex)
            {
                // Ghi vào Log ...
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }// end doDelete
        #endregion
        #region Các phương thức mở rộng

        // 
        // Phương thức chuyển đổi kiểu dữ liệu 
        // DataRow thành Cls_CONTESTS_ARTICLES
        // 
        public static Cls_CONTESTS_ARTICLES converDataRow_To_Object(DataRow dr)
        {
            // Tạo đối tượng
            Cls_CONTESTS_ARTICLES objProduct = new Cls_CONTESTS_ARTICLES();
            // Gán giá trị vào các thuộc tính

            if (dr.Table.Columns.Contains(fn_Contest_Article_ID))
            {
                // Each column is copied only if the row's table has it and the value is not
                // DBNull; otherwise the property keeps 0 or false. The casts require int values
                // for the IDs and bool for Hidden; a bigint ID column, for example, would raise
                // InvalidCastException.
                if (dr[fn_Contest_Article_ID] != DBNull.Value)
                    objProduct.Contest_Article_ID = ((int)(dr[fn_Contest_Article_ID]));
            }
            if (dr.Table.Columns.Contains(fn_Contest_ID))
            {
                if (dr[fn_Contest_ID] != DBNull.Value)
                    objProduct.Contest_ID = ((int)(dr[fn_Contest_ID]));
            }
            if (dr.Table.Columns.Contains(fn_Article_ID))
            {
                if (dr[fn_Article_ID] != DBNull.Value)
                    objProduct.Article_ID = ((int)(dr[fn_Article_ID]));
            }
            if (dr.Table.Columns.Contains(fn_Hidden))
            {
                if (dr[fn_Hidden] != DBNull.Value)
                    objProduct.Hidden = ((bool)(dr[fn_Hidden]));
            }
            // Contest_Article_ID_find stays 0 on the returned object, so copy Contest_Article_ID
            // into it before calling doUpdate, doUpdate_ALL, doUpdateHidden or doDelete on the
            // result.
            return objProduct;
        }// end converDataRow_To_Object

        // 
        // Nhận 1 đối tượng Cls_CONTESTS_ARTICLES từ
        // khóa chính
        // 
        public static  Cls_CONTESTS_ARTICLES getOject_Key(int key_Contest_Article_ID)
        {
            // Tạo đối tượng
            DataTable dtb = getDataTable_My(key_Contest_Article_ID);
            // Returns the object for the first row, or null when no row matches; a SqlException
            // from getDataTable_My is logged there and propagates to the caller.
            if (dtb.Rows.Count > 0)
                return converDataRow_To_Object(dtb.Rows[0]);
            else
                return null;
        }// end getOject_Key

        // 
        // Đổ dữ liệu DataTable vào mảng đối tợng
        // 
        public static  Cls_CONTESTS_ARTICLES[] getArrayObject(DataTable dt)
        {
            // An empty table gives null rather than a zero-length array, so callers must
            // null-check; a null dt raises NullReferenceException here.
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                // The array is sized to the row count and filled in row order, so index i holds
                // row i; for example, 3 rows fill arrObj[0] to arrObj[2].
                Cls_CONTESTS_ARTICLES[] arrObj = new Cls_CONTESTS_ARTICLES[dt.Rows.Count];
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    arrObj[i] = converDataRow_To_Object(dr);

                    i++;
                }
                return arrObj;
            }
        }// end getArrayObject

        // 
        // Nạp tất cả dữ liệu vào mảng đối tượng
        // 
        public static Cls_CONTESTS_ARTICLES[] getArrayObject()
        {
            // Loads every row through getDataTable_My and converts them, returning null when the
            // table has no rows.
            return getArrayObject(getDataTable_My());
        }// end getArrayObject

        #endregion
    }
}
