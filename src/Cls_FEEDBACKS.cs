/*
 * Maps rows of the tbFEEDBACKS table to Cls_FEEDBACKS objects and back, mostly through stored
 * procedures. Nearly every method that reaches the database builds its own SqlConnection from
 * AccessDB, adds typed parameters, opens the connection, runs one command, and closes it in
 * finally, so calls share no connection or transaction. Instance methods read the object's
 * properties as parameters: inserts and updates take the column values, while update, hide and
 * delete locate their row through FeedBack_ID_find rather than FeedBack_ID. Static readers return
 * DataTables, which converDataRow_To_Object and getArrayObject turn into objects. Most catch
 * blocks hand a SqlException to MyLog.Log_DB with the table name and rethrow it, but a few return
 * null or -1 instead, so callers must know which form they are calling.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using LibraryConnectDB;

namespace Library.Business
{
    /// <summary>
    /// Holds one feedback row's values in plain properties next to static and instance helpers over
    /// the table. An instance is tied to a database row only through the key values a caller sets
    /// on it.
    /// </summary>
    public class Cls_FEEDBACKS
    {
        #region "PROTOCOL"
        /// <summary>
        /// Stored-procedure names used by the methods below. Several methods pass a procedure name
        /// as a string literal instead, so a search for a procedure's callers should cover both the
        /// constant and the literal.
        /// </summary>
        protected const string st_FEEDBACKS_Insert = "st_FEEDBACKS_Insert";
        protected const string st_FEEDBACKS_Update = "st_FEEDBACKS_Update";
        protected const string st_FEEDBACKS_Update_ALL = "st_FEEDBACKS_Update_ALL";
        protected const string st_FEEDBACKS_Update_Hidden = "st_FEEDBACKS_Update_Hidden";
        protected const string st_FEEDBACKS_Delete = "st_FEEDBACKS_Delete";
        protected const string st_FEEDBACKS_SelectAll = "st_FEEDBACKS_SelectAll";
        protected const string st_FEEDBACKS_SelectAll_Key = "st_FEEDBACKS_SelectAll_Key";
        protected const string st_FEEDBACKS_SelectByID = "st_FEEDBACKS_SelectByID";
        protected const string st_FEEDBACKS_SelectByID_Stand = "st_FEEDBACKS_SelectByID_Stand";
        /// <summary>
        /// TABLE_NAME is only passed to the log when a call fails. The SQL text elsewhere names
        /// tbFEEDBACKS directly, so renaming the table means editing both places.
        /// </summary>
        protected const string TABLE_NAME = "tbFEEDBACKS";

        #endregion

        #region "FIELD NAME"
        /// <summary>
        /// Tên trường FeedBack_ID.
        /// </summary>
        public const string fn_FeedBack_ID = "FeedBack_ID";
        /// <summary>
        /// Độ dài tối đa trường FeedBack_ID.
        /// </summary>
        public const int len_FeedBack_ID = 4;

        /// <summary>
        /// Tên trường User_ID.
        /// </summary>
        public const string fn_User_ID = "User_ID";
        /// <summary>
        /// Độ dài tối đa trường User_ID.
        /// </summary>
        public const int len_User_ID = 4;

        /// <summary>
        /// Tên trường Article_ID.
        /// </summary>
        public const string fn_Article_ID = "Article_ID";
        /// <summary>
        /// Độ dài tối đa trường Article_ID.
        /// </summary>
        public const int len_Article_ID = 4;

        /// <summary>
        /// Tên trường FeedBackContent.
        /// </summary>
        public const string fn_FeedBackContent = "FeedBackContent";
        /// <summary>
        /// Độ dài tối đa trường FeedBackContent.
        /// </summary>
        public const int len_FeedBackContent = 120;

        /// <summary>
        /// Tên trường FeedBackDate.
        /// </summary>
        public const string fn_FeedBackDate = "FeedBackDate";
        /// <summary>
        /// Tên trường Hidden.
        /// </summary>
        public const string fn_Hidden = "Hidden";
        /// <summary>
        /// Độ dài tối đa trường Hidden.
        /// </summary>
        public const int len_Hidden = 1;

        /// <summary>
        /// Độ dài tối đa trường FeedBackDate.
        /// </summary>
        public const int len_FeedBackDate = 8;

        /// <summary>
        /// Tên trường UserName.
        /// </summary>
        public const string fn_UserName = "UserName";
        /// <summary>
        /// Độ dài tối đa trường UserName.
        /// </summary>
        public const int len_UserName = 50;

        /// <summary>
        /// Tên trường UserImage.
        /// </summary>
        public const string fn_UserImage = "UserImage";
        /// <summary>
        /// Độ dài tối đa trường UserImage.
        /// </summary>
        public const int len_UserImage = 120;

        /// <summary>
        /// Tên trường ArticleMark.
        /// </summary>
        public const string fn_ArticleMark = "ArticleMark";
        /// <summary>
        /// Độ dài tối đa trường ArticleMark.
        /// </summary>
        public const int len_ArticleMark = 8;

        #endregion

        #region "VARIABLE"
        protected string sSQL;
        /// <summary>
        /// Key that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete use to find their row. It
        /// is kept apart from FeedBack_ID, defaults to 0, and neither constructor sets it, so a
        /// caller must assign it before any of those calls.
        /// </summary>
        private int _feedBack_ID_find;
        /// <summary>
        /// Khóa chính tìm kiếm - khi update.
        /// </summary>
        public int FeedBack_ID_find
        {
            get { return _feedBack_ID_find; }
            set { _feedBack_ID_find = value; }
        }

        /// <summary>
        /// Filled by converDataRow_To_Object and read by the instance Exits_Key. doInsert and the
        /// update methods never send this value.
        /// </summary>
        private int _feedBack_ID;
        /// <summary>
        /// FeedBack_ID
        /// </summary>
        public int FeedBack_ID
        {
            get { return _feedBack_ID; }
            set { _feedBack_ID = value; }
        }

        private int _user_ID;
        /// <summary>
        /// User_ID
        /// </summary>
        public int User_ID
        {
            get { return _user_ID; }
            set { _user_ID = value; }
        }

        private int _article_ID;
        /// <summary>
        /// Article_ID
        /// </summary>
        public int Article_ID
        {
            get { return _article_ID; }
            set { _article_ID = value; }
        }

        private string _feedBackContent;
        /// <summary>
        /// FeedBackContent
        /// </summary>
        public string FeedBackContent
        {
            get { return _feedBackContent; }
            set { _feedBackContent = value; }
        }

        /// <summary>
        /// If left at default(DateTime), which is in year 1, every write method sends NULL for this
        /// column instead of the value.
        /// </summary>
        private DateTime _feedBackDate;
        /// <summary>
        /// FeedBackDate
        /// </summary>
        public DateTime FeedBackDate
        {
            get { return _feedBackDate; }
            set { _feedBackDate = value; }
        }

        /// <summary>
        /// doUpdate sends no value for this flag. Only doInsert, doUpdate_ALL and doUpdateHidden
        /// write it.
        /// </summary>
        private bool _hidden;
        /// <summary>
        /// Hidden
        /// </summary>
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        private string _userName;
        /// <summary>
        /// UserName
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _userImage;
        /// <summary>
        /// UserImage
        /// </summary>
        public string UserImage
        {
            get { return _userImage; }
            set { _userImage = value; }
        }

        /// <summary>
        /// Sent as SQL float and read back with an exact double cast in converDataRow_To_Object.
        /// </summary>
        private double _articleMark;
        /// <summary>
        /// ArticleMark
        /// </summary>
        public double ArticleMark
        {
            get { return _articleMark; }
            set { _articleMark = value; }
        }

        #endregion

        #region "CODE"
        /// <summary>
        /// Constructor.
        /// </summary>
        public Cls_FEEDBACKS()
        {

        }

        /// <summary>
        /// Constructor với danh sách tham số.
        /// </summary>
        /// <returns></returns>
        public Cls_FEEDBACKS(int user_id, int article_id, string feedbackcontent, DateTime feedbackdate, bool hidden, string username, string userimage, double articlemark)
        {
            // Neither key property is set here, so FeedBack_ID and FeedBack_ID_find stay 0 until a
            // caller assigns them. An object built this way has everything doInsert sends.
            _user_ID = user_id;
            _article_ID = article_id;
            _feedBackContent = feedbackcontent;
            _feedBackDate = feedbackdate;
            _hidden = hidden;
            _userName = username;
            _userImage = userimage;
            _articleMark = articlemark;
        }

        /// <summary>
        /// Phương thức trả lại số record trong bảng.
        /// </summary>
        /// <returns></returns>
        public static int countRows(bool Hidden)
        {
            // The flag goes to st_FEEDBACKS_Count as @Hidden, and the scalar that procedure
            // returns is the result. The unboxing cast below needs an int; a NULL or a value of
            // another numeric type would throw instead of being converted.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_Count", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                myConnection.Open();
                int iResult = (int)myCom.ExecuteScalar();
                return iResult;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                // This cleanup runs on success and on failure alike, so each call leaves no
                // connection open behind it; the same pattern closes every method below.
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Kiểm tra giá trị khóa trong bảng, trả lại true nếu tồn tại và false cho trường hợp ngược lại.
        /// Tìm kiếm trên khóa chính.
        /// </summary>
        public bool Exits_Key()
        {
            // Checks the key held in FeedBack_ID, not FeedBack_ID_find, against
            // st_FEEDBACKS_Count_Key.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_Count_Key", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myCom.Parameters.Add("@FeedBack_ID", SqlDbType.Int).Value = FeedBack_ID;
                myConnection.Open();
                // Only a count of exactly 1 gives true. A count of 0 gives false, and so would 2
                // if the key ever appeared twice.
                if ((int)myCom.ExecuteScalar() == 1)
                    return true;
                return false;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Kiểm tra giá trị khóa trong bảng, trả lại true nếu tồn tại và false cho trường hợp ngược lại.
        /// </summary>
        /// <param name="key_FeedBack_ID">khóa chính</param>
        public static bool Exits_Key(int key_FeedBack_ID)
        {
            // Same check as the instance overload, but for a key passed in, so no object has to be
            // built first.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_Count_Key", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;

            try
            {
                myCom.Parameters.Add("@FeedBack_ID", SqlDbType.Int).Value = key_FeedBack_ID;
                myConnection.Open();
                if ((int)myCom.ExecuteScalar() == 1)
                    return true;
                return false;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức lấy ID lớn nhất dành cho loại tăng tự động
        /// </summary>
        public static int getMaxIdAuto()
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // ISNULL turns the MAX of an empty table into 0, so the int cast never meets NULL.
            // With keys 3 and 7 in the table the result is 7; with no rows it is 0.
            string str_SQL = "SELECT ISNULL(MAX(FeedBack_ID), 0) FROM tbFEEDBACKS";
            SqlCommand myCom = new SqlCommand(str_SQL, myConnection);
            myCom.CommandType = CommandType.Text;
            try
            {
                myConnection.Open();
                int id = (int)myCom.ExecuteScalar();
                return id;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }

        }


        /// <summary>
        /// Phương thức trả lại bảng rỗng.
        /// </summary>
        public static DataTable getDataTable_NULL()
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // Top 0 returns no rows, but Fill still creates the columns, so the result is an empty
            // table with the tbFEEDBACKS schema.
            SqlCommand myCom = new SqlCommand("Select Top 0 * From tbFEEDBACKS", myConnection);
            myCom.CommandType = CommandType.Text;
            try
            {
                //Tạo cầu nối
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                myConnection.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại N record cuối
        /// </summary>
        /// <param name="top">Top - Số record cuối</param>
        public static DataTable getDataTable_ByTop(string top)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // top is sent as a parameter, and a null argument is sent as DBNull. No ORDER BY is
            // given, so which rows come back is left to the server.
            SqlCommand myCom = new SqlCommand("Select Top (@top) * From tbFEEDBACKS", myConnection);
            myCom.CommandType = CommandType.Text;
            myCom.Parameters.Add("@top", SqlDbType.NVarChar).Value = (object)top ?? DBNull.Value;
            try
            {
                //Tạo cầu nối
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                myConnection.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại DataTable danh sách khóa.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // Fills a new table with whatever st_FEEDBACKS_SelectAll_Key returns; the columns of
            // that result are decided by the procedure.
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_SelectAll_Key, myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                //Tạo cầu nối
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                myConnection.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }

        }

        /// <summary>
        /// Phương thức thực hiện lấy ra DataTable dựa trên điều kiện kiểm tra
        /// thời gian ngày tháng check trong tbl bằng hàm getDate_String_SQL()
        /// </summary>
        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                // strWhere is appended with no separator, so it must start with a space and carry
                // its own WHERE keyword. An empty or null string adds nothing and selects every
                // row.
                string sSQL = "SELECT * FROM tbFEEDBACKS" + strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // getDataTable_SQL_pro logs and rethrows a SqlException; here it is swallowed and
                // the caller gets null, so callers must test the result for null.
                return null;
            }
        }

        /// <summary>
        /// Phương thức thực hiện lấy ra DataTable dựa trên mệnh đề Where.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                string sSQL;
                // Both arguments are trimmed only to test for emptiness; a non-empty value is used
                // as given. Example: strWhere "Article_ID = 5" with FieldSort "FeedBackDate DESC"
                // builds "SELECT * FROM tbFEEDBACKS WHERE Article_ID = 5 Order By FeedBackDate
                // DESC". A null argument throws NullReferenceException, which the SqlException
                // catch does not take.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else FieldSort = " Order By " + FieldSort;
                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else strWhere = " WHERE " + strWhere;
                sSQL = "SELECT * FROM tbFEEDBACKS" + strWhere + FieldSort;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // As in getDataTable_Time, a SqlException is turned into a null return here, so
                // the caller sees null rather than the error, which has already been logged.
                return null;
            }
        }

        /// <summary>
        /// Thực hiện truy vấn CSDL.
        /// </summary>
        /// <param name="sSQL">Câu lệnh SQL</param>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // The statement text is not run as a command of its own. It is handed to the stored
            // procedure st_processSQL as @sSQL, and the table is filled from whatever result set
            // that procedure returns. getDataTable_Time and getDataTable_Where both end up here.
            SqlCommand myCom = new SqlCommand("st_processSQL", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                myCom.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                //Tạo cầu nối
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                myConnection.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                // The log entry puts the statement text before the error message, so the failing
                // query itself can be read from the log.
                my_log.setLog(TABLE_NAME, sSQL + " - " + ex.Message);
                throw (ex);
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức thực hiện lấy ra DataTable.
        /// </summary>
        public static DataTable getDataTable_My()
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // Reads the whole result of st_FEEDBACKS_SelectAll; getArrayObject() with no arguments
            // builds its objects from this table.
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_SelectAll, myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(myCom);
            DataTable dt = new DataTable();
            try
            {
                myConnection.Open();
                da.Fill(dt);
                return dt;

            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức thực hiện lấy ra DataTable.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            // Passes the flag as @Hidden to st_FEEDBACKS_SelectAll_Hidden. Which rows each flag
            // value selects is decided by that procedure.
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectAll_Hidden", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter da = new SqlDataAdapter(myCom);
            DataTable dt = new DataTable();
            try
            {
                myConnection.Open();
                da.Fill(dt);
                return dt;

            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (da != null)
                    da.Dispose();
                if (dt != null)
                    dt.Dispose();
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại DataTable cho phép sửa đọc.
        /// </summary>
        public static DataTable getDataTable_My(int key_FeedBack_ID)
        {
            // Fetches the rows for one key through st_FEEDBACKS_SelectByID. getOject_Key uses this
            // and reads only the first row.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_SelectByID, myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {

                // The connection is opened before the parameter is added, which works because
                // parameters are only read when the command runs. Fill leaves an already open
                // connection open, and the finally block closes it.
                myConnection.Open();
                myCom.Parameters.Add("@FeedBack_ID", SqlDbType.Int).Value = key_FeedBack_ID;
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại DataTable theo Article_ID.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID_User_ID(int Article_ID, int User_ID)
        {
            // Unlike most readers here, this one logs a SqlException and then swallows it, so it
            // returns null on failure instead of throwing.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectBy_Article_ID_User_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            try
            {

                myConnection.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại số record theo Article_ID.
        /// </summary>
        /// <param name="Article_ID">ID Article_ID</param>
        public static int count_With_Article_ID_User_ID(int Article_ID, int User_ID)
        {
            // Both ids go as Int parameters, and the scalar must be an int for the cast. A failure
            // is logged and rethrown, unlike the reader for the same pair above, which returns
            // null.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_CountBy_Article_ID_User_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {

                myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                myConnection.Open();
                int count = (int)(myCom.ExecuteScalar());
                return count;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Rows for one article, filtered by the Hidden flag through
        /// st_FEEDBACKS_SelectByArticle_ID. Errors are logged and rethrown.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID, bool Hidden)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectByArticle_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                myConnection.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }
        /// <summary>
        /// This overload has no flag and calls the _All procedure instead. On a SqlException it
        /// logs and returns null, so passing its result straight to getArrayObject would throw
        /// NullReferenceException.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectByArticle_ID_All", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            try
            {

                myConnection.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }



        /// <summary>
        /// Phương thức trả lại số record theo Article_ID.
        /// </summary>
        /// <param name="Article_ID">ID Article_ID</param>
        public static int countByArticle_ID(int Article_ID, bool Hidden)
        {
            // Counts through st_FEEDBACKS_CountByArticle_ID with the article id and the Hidden
            // flag. As with the other counts, the cast needs an int scalar.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_CountByArticle_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {

                myCom.Parameters.Add("@Article_ID", SqlDbType.NVarChar).Value = Article_ID;
                myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                myConnection.Open();
                int count = (int)(myCom.ExecuteScalar());
                return count;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại DataTable theo User_ID.
        /// </summary>
        public static DataTable getDataTable_With_User_ID(int User_ID, bool Hidden)
        {
            // Rows for one user through st_FEEDBACKS_SelectByUser_ID with @User_ID and @Hidden.
            // Errors are logged and rethrown.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectByUser_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {

                myConnection.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }
        /// <summary>
        /// Unfiltered overload through the _All procedure. Like the unfiltered article reader, it
        /// returns null after logging a SqlException.
        /// </summary>
        public static DataTable getDataTable_With_User_ID(int User_ID)
        {
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_SelectByUser_ID_All", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            try
            {
                myConnection.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCom);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức trả lại số record theo User_ID.
        /// </summary>
        /// <param name="User_ID">ID User_ID</param>
        public static int countByUser_ID(int User_ID, bool Hidden)
        {
            // Scalar count for one user and Hidden flag from st_FEEDBACKS_CountByUser_ID. A
            // SqlException is logged and rethrown.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_FEEDBACKS_CountByUser_ID", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            try
            {

                myCom.Parameters.Add("@User_ID", SqlDbType.NVarChar).Value = User_ID;
                myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                myConnection.Open();
                int count = (int)(myCom.ExecuteScalar());
                return count;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức thực hiện SQL.
        /// </summary>
        /// <param name="sSQL">Câu lệnh SQL</param>
        public static bool doSQL(string sSQL)
        {
            // Runs any statement text through st_processSQL without reading a result. true is the
            // only value it can return, since a failure throws. Its catch rethrows without writing
            // a log entry.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand("st_processSQL", myConnection);
            myCom.CommandType = CommandType.StoredProcedure;
            myCom.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                myConnection.Open();
                myCom.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức thêm Record vào Table.
        /// </summary>
        public int doInsert()
        {
            // FeedBack_ID is never sent, so the new row's key is not taken from this object. The
            // object's key properties are not updated after the insert either.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_Insert, myConnection);

            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                // A null string goes as DBNull because SqlClient treats a parameter whose Value is
                // null as not supplied, and the procedure call would then fail.
                myCom.Parameters.Add("@FeedBackContent", SqlDbType.NVarChar).Value = (object)FeedBackContent ?? DBNull.Value;
                // An unset DateTime stays at default(DateTime), whose Year is 1, and that year is
                // below the range SQL datetime accepts, so it is sent as NULL. Example: new
                // Cls_FEEDBACKS() followed by doInsert sends @FeedBackDate as NULL, while any real
                // date is sent as given.
                if (FeedBackDate.Year == 1)
                    myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = DBNull.Value;
                else myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = FeedBackDate;
                myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                myCom.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                myCom.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                myCom.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                myConnection.Open();
                myCom.ExecuteNonQuery();
                // Success always returns 1. The affected-row count from ExecuteNonQuery is not
                // read, and a failure throws instead of returning.
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức cập nhật Record trên Table.
        /// Tìm kiếm trên khóa chính (FeedBack_ID_find)
        /// </summary>
        public int doUpdate()
        {
            // Updates the row found by FeedBack_ID_find. Hidden is not among the parameters, so
            // this update sends no flag value, while doUpdate_ALL does.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_Update, myConnection);

            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myConnection.Open();
                myCom.Parameters.Add("@FeedBack_ID_find", SqlDbType.Int).Value = FeedBack_ID_find;
                myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                // This if/else maps null to DBNull, the same mapping the ?? operator does for the
                // other string parameters.
                if (FeedBackContent != null)
                    myCom.Parameters.Add("@FeedBackContent", SqlDbType.NVarChar).Value = FeedBackContent;
                else myCom.Parameters.Add("@FeedBackContent", SqlDbType.NVarChar).Value = DBNull.Value;
                if (FeedBackDate.Year == 1)
                    myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = DBNull.Value;
                else myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = FeedBackDate;
                myCom.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                if (UserImage != null)
                    myCom.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = UserImage;
                else myCom.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = DBNull.Value;
                myCom.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                myCom.ExecuteNonQuery();
                // Returns 1 whenever the command runs, whether or not any row matched
                // FeedBack_ID_find.
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }
        /// <summary>
        /// Phương thức cập nhật Record trên Table.
        /// Tìm kiếm trên khóa chính (FeedBack_ID_find)
        /// </summary>
        public int doUpdate_ALL()
        {
            // Same as doUpdate but through st_FEEDBACKS_Update_ALL, and it also sends @Hidden.
            // FeedBack_ID_find picks the row; FeedBack_ID itself is not sent.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_Update_ALL, myConnection);

            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myConnection.Open();
                myCom.Parameters.Add("@FeedBack_ID_find", SqlDbType.Int).Value = FeedBack_ID_find;
                myCom.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                myCom.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                myCom.Parameters.Add("@FeedBackContent", SqlDbType.NVarChar).Value = (object)FeedBackContent ?? DBNull.Value;
                if (FeedBackDate.Year == 1)
                    myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = DBNull.Value;
                else myCom.Parameters.Add("@FeedBackDate", SqlDbType.DateTime).Value = FeedBackDate;
                myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                myCom.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                myCom.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                myCom.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                myCom.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }
        /// <summary>
        /// Phương thức cập nhật Record trên Table.
        /// </summary>
        /// <param name="Key_FeedBack_ID_Old">khóa phím chính đồi</param>
        /// <param name="Key_FeedBack_ID_New">khóa phím chính mới</param>
        public static int doUpdate_KEY(string Key_FeedBack_ID_Old, string Key_FeedBack_ID_New)
        {
            string sSQL;
            SqlConnection connectObD = new AccessDB().Conn;
            // Changes a row's key in place with a text command instead of a procedure. The keys
            // arrive as strings and are assigned to Int parameters, so each must be a whole
            // number. The conversion happens when the command executes, and an exception from it
            // is not a SqlException, so this catch does not log it.
            sSQL = "Update tbFEEDBACKS Set FeedBack_ID=@FeedBack_ID_New Where FeedBack_ID=@FeedBack_ID_old";
            SqlCommand cmdD = new SqlCommand(sSQL, connectObD);
            cmdD.CommandType = CommandType.Text;
            try
            {
                cmdD.Parameters.Add("@FeedBack_ID_New", SqlDbType.Int).Value = Key_FeedBack_ID_New;
                cmdD.Parameters.Add("@FeedBack_ID_old", SqlDbType.Int).Value = Key_FeedBack_ID_Old;
                connectObD.Open();
                cmdD.ExecuteNonQuery();
                // Returns 1 even when no row had the old key, because the affected-row count is
                // ignored.
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (cmdD != null)
                    cmdD.Dispose();
                if (connectObD != null)
                    connectObD.Close();
            }
        }

        /// <summary>
        /// Phương thức cập nhật Record trên Table.
        /// Tìm kiếm trên khóa chính (FeedBack_ID_find)
        /// </summary>
        public int doUpdateHidden()
        {
            // Writes only the Hidden flag for the row whose key is in FeedBack_ID_find, which goes
            // to the procedure under the name @FeedBack_ID.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_Update_Hidden, myConnection);

            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myCom.Parameters.Add("@FeedBack_ID", SqlDbType.Int).Value = FeedBack_ID_find;
                myCom.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                myConnection.Open();
                myCom.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                // Returns -1 after logging instead of rethrowing, so callers learn of a SQL
                // failure only through the return value; 1 means the command ran.
                return -1;
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Phương thức xóa Record trên Table.
        /// Tìm kiếm trên khóa chính (FeedBack_ID_find)
        /// </summary>
        public int doDelete()
        {
            // Deletes by FeedBack_ID_find, sent as @FeedBack_ID. It returns 1 whether or not a row
            // matched, and rethrows after logging on failure.
            SqlConnection myConnection = new AccessDB().Conn;
            SqlCommand myCom = new SqlCommand(st_FEEDBACKS_Delete, myConnection);

            myCom.CommandType = CommandType.StoredProcedure;
            try
            {
                myCom.Parameters.Add("@FeedBack_ID", SqlDbType.Int).Value = FeedBack_ID_find;
                myConnection.Open();
                myCom.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                MyLog.Log_DB my_log = new MyLog.Log_DB();
                my_log.setLog(TABLE_NAME, ex.Message);
                throw (ex);
            }
            finally
            {
                if (myCom != null)
                    myCom.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }

        }

        /// <summary>
        /// Phương thức chuyển DataRow thành đối tượng.
        /// </summary>
        public static Cls_FEEDBACKS converDataRow_To_Object(DataRow dr)
        {
            // Starts from a blank object, so each property that is not copied keeps its default:
            // 0, null, false, or the year-1 date.
            Cls_FEEDBACKS aCls_FEEDBACKS = new Cls_FEEDBACKS();
            // Each column is copied only when the row's table has it and the value is not DBNull,
            // so a result holding only some columns still converts. The casts are exact unboxing:
            // the columns must hold int, string, DateTime, bool and double in turn, and a SQL real
            // in ArticleMark, for example, would throw InvalidCastException.
            if (dr.Table.Columns.Contains(fn_FeedBack_ID))
            {
                if (dr[fn_FeedBack_ID] != DBNull.Value)
                    aCls_FEEDBACKS.FeedBack_ID = (int)dr[fn_FeedBack_ID];
            }
            if (dr.Table.Columns.Contains(fn_User_ID))
            {
                if (dr[fn_User_ID] != DBNull.Value)
                    aCls_FEEDBACKS.User_ID = (int)dr[fn_User_ID];
            }
            if (dr.Table.Columns.Contains(fn_Article_ID))
            {
                if (dr[fn_Article_ID] != DBNull.Value)
                    aCls_FEEDBACKS.Article_ID = (int)dr[fn_Article_ID];
            }
            if (dr.Table.Columns.Contains(fn_FeedBackContent))
            {
                if (dr[fn_FeedBackContent] != DBNull.Value)
                    aCls_FEEDBACKS.FeedBackContent = (string)dr[fn_FeedBackContent];
            }
            if (dr.Table.Columns.Contains(fn_FeedBackDate))
            {
                // A NULL date leaves the year-1 default in place, and the write methods turn that
                // back into NULL, so a row read and then written back keeps its NULL date.
                if (dr[fn_FeedBackDate] != DBNull.Value)
                    aCls_FEEDBACKS.FeedBackDate = (DateTime)dr[fn_FeedBackDate];
            }
            if (dr.Table.Columns.Contains(fn_Hidden))
            {
                if (dr[fn_Hidden] != DBNull.Value)
                    aCls_FEEDBACKS.Hidden = (bool)dr[fn_Hidden];
            }
            if (dr.Table.Columns.Contains(fn_UserName))
            {
                if (dr[fn_UserName] != DBNull.Value)
                    aCls_FEEDBACKS.UserName = (string)dr[fn_UserName];
            }
            if (dr.Table.Columns.Contains(fn_UserImage))
            {
                if (dr[fn_UserImage] != DBNull.Value)
                    aCls_FEEDBACKS.UserImage = (string)dr[fn_UserImage];
            }
            if (dr.Table.Columns.Contains(fn_ArticleMark))
            {
                if (dr[fn_ArticleMark] != DBNull.Value)
                    aCls_FEEDBACKS.ArticleMark = (double)dr[fn_ArticleMark];
            }
            return aCls_FEEDBACKS;
        }

        /// <summary>
        /// Returns the first row for the key as an object, or null when no row matches. A
        /// SqlException from getDataTable_My is logged there and passes on through here.
        /// </summary>
        public static Cls_FEEDBACKS getOject_Key(int key_FeedBack_ID)
        {
            Cls_FEEDBACKS aCls_FEEDBACKS;
            DataTable dt = getDataTable_My(key_FeedBack_ID);
            if (dt.Rows.Count > 0)
            {
                aCls_FEEDBACKS = Cls_FEEDBACKS.converDataRow_To_Object(dt.Rows[0]);
                return aCls_FEEDBACKS;
            }
            return null;
        }

        public static Cls_FEEDBACKS[] getArrayObject(DataTable dt)
        {
            // An empty table gives null, not an empty array, so callers must test for null before
            // reading Length. A null dt throws NullReferenceException here.
            if (dt.Rows.Count == 0)
                return null;
            // The array is sized to the row count up front, and i moves forward once per row, so
            // row i of the table becomes element i.
            Cls_FEEDBACKS[] mCls_FEEDBACKScollection = new Cls_FEEDBACKS[dt.Rows.Count];
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                mCls_FEEDBACKScollection[i] = Cls_FEEDBACKS.converDataRow_To_Object(dr);
                i++;
            }
            return mCls_FEEDBACKScollection;
        }

        /// <summary>
        /// Phương thức trả lại mảng.
        /// </summary>
        public static Cls_FEEDBACKS[] getArrayObject()
        {
            // Fetches every row through getDataTable_My; like the overload it calls, it returns
            // null when there are no rows.
            return getArrayObject(getDataTable_My());
        }
        /// <summary>
        /// Phương thức trả lại mảng theo Article_ID.
        /// </summary>
        /// <param name="id">ID Article_ID</param>
        public static Cls_FEEDBACKS[] st_ZC_FEEDBACKS_SelectByArticle_ID(int id)
        {
            DataTable dt = null;
            try
            {
                // The parameter name comes from fn_Article_ID, the column-name constant, and the
                // id is sent as Int.
                SqlParameter myComID = new SqlParameter(Cls_FEEDBACKS.fn_Article_ID, SqlDbType.Int);
                myComID.Value = id;

                string sp = "st_ZC_FEEDBACKS_SelectByArticle_ID";
                // This call goes through DBcommon.getDataTable_produce with the procedure name and
                // a parameter array, not through an AccessDB connection built here as elsewhere in
                // the class.
                dt = DBcommon.getDataTable_produce(sp, new SqlParameter[] { myComID });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The filled table is converted by getArrayObject, so an empty result gives null here
            // too.
            Cls_FEEDBACKS[] arr_tbFEEDBACKS = getArrayObject(dt);
            return arr_tbFEEDBACKS;
        }

        #endregion
    }
}
