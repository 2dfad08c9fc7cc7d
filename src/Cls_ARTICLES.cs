/*
 * Moves article records between SQL Server and a plain object whose properties mirror the article
 * table's columns. Writes work by filling the properties and calling doInsert, doUpdate,
 * doUpdate_ALL, doUpdateHidden or doDelete. Reads return DataTables, which converDataRow_To_Object
 * and getArrayObject turn into objects. Each database call opens its own connection from AccessDB
 * and closes it in a finally block. Most calls log a SqlException through Log_DB and rethrow it.
 * The write methods other than doInsert find their row through Article_ID_find, while reads fill
 * only Article_ID, so a loaded object needs Article_ID_find set before it is updated or deleted.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient; 
using LibraryConnectDB;
using MyLog;
namespace Library.Business
{
    /// <summary>
    /// Each instance holds one article row. The static members run queries against the table and
    /// convert their results, and the instance members write the instance's own property values
    /// back.
    /// </summary>
    public class Cls_ARTICLES
    {
        /// <summary>
        /// Stored procedure names, passed as the command text with CommandType.StoredProcedure. A
        /// few methods below name their procedures inline instead of using these constants.
        /// </summary>
        protected const string st_ARTICLES_Insert = "st_ARTICLES_Insert";
        protected const string st_ARTICLES_Update = "st_ARTICLES_Update";
        protected const string st_ARTICLES_Update_ALL = "st_ARTICLES_Update_ALL";
        protected const string st_ARTICLES_Update_Hidden = "st_ARTICLES_Update_Hidden"; 
        protected const string st_ARTICLES_Delete = "st_ARTICLES_Delete";
        protected const string st_ARTICLES_SelectAll = "st_ARTICLES_SelectAll";
        protected const string st_ARTICLES_SelectAll_Key = "st_ARTICLES_SelectAll_Key";
        protected const string st_ARTICLES_SelectByID = "st_ARTICLES_SelectByID";
        protected const string st_ARTICLES_SelectByID_Stand = "st_ARTICLES_SelectByID_Stand"; 
        /// <summary>
        /// Used as the log category in every Log_DB entry written by this class; it is also the
        /// table named in the inline SQL statements.
        /// </summary>
        protected const string TABLE_NAME = "tbARTICLES";
        /// <summary>
        /// Each fn_ constant is a column name, used by converDataRow_To_Object to find and read a
        /// column. The len_ constant after it gives a size for that column.
        /// </summary>
        public const string fn_Article_ID = "Article_ID";
		public const int len_Article_ID = 4;
        public const string fn_Cat_ID = "Cat_ID";
		public const int len_Cat_ID = 4;
        public const string fn_User_ID = "User_ID";
		public const int len_User_ID = 4;
        public const string fn_City_ID = "City_ID";
		public const int len_City_ID = 4;
        public const string fn_ArticleName = "ArticleName";
		public const int len_ArticleName = 100;
        public const string fn_IntroImage = "IntroImage";
		public const int len_IntroImage = 120;
        public const string fn_MaterialMain = "MaterialMain";
		public const int len_MaterialMain = 120;
        public const string fn_MaterialSecond = "MaterialSecond";
		public const int len_MaterialSecond = 120;
        public const string fn_ContentArt = "ContentArt";
		/// <summary>
		/// 1073741823 equals 2^30 − 1, the character limit of an ntext column, which matches the
		/// NText parameter type used for ContentArt.
		/// </summary>
		public const int len_ContentArt = 1073741823;
        public const string fn_DatePost = "DatePost";
		public const int len_DatePost = 8;
        public const string fn_CountAverage = "CountAverage";
		public const int len_CountAverage = 4;
        public const string fn_DateUpdate = "DateUpdate";
		public const int len_DateUpdate = 8;
        public const string fn_MarkAverage = "MarkAverage";
		public const int len_MarkAverage = 8;
        public const string fn_Hidden = "Hidden";
		public const int len_Hidden = 1;
        public const string fn_UserName = "UserName";
		public const int len_UserName = 50;
        public const string fn_UserImage = "UserImage";
		public const int len_UserImage = 120;
        public const string fn_CatName = "CatName";
		public const int len_CatName = 10;
        public const string fn_CityName = "CityName";
		public const int len_CityName = 10;
        protected string sSQL;
        /// <summary>
        /// Key of the row that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete act on. No read
        /// path sets it, so it stays 0 until a caller assigns it, and with 0 those writes are aimed
        /// at Article_ID 0.
        /// </summary>
        private int _article_ID_find = 0;
        private int _article_ID = 0;
        private int _cat_ID = 0;
        private int _user_ID = 0;
        private int _city_ID = 0;
        private string _articleName = null;
        private string _introImage = null;
        private string _materialMain = null;
        private string _materialSecond = null;
        private string _contentArt = null;
        /// <summary>
        /// DateTime.MinValue has year 1, which the write methods treat as "no date" and send as
        /// NULL.
        /// </summary>
        private DateTime _datePost = DateTime.MinValue;
        private int _countAverage = 0;
        private DateTime _dateUpdate = DateTime.MinValue;
        private double _markAverage = 0;
        private bool _hidden = false;
        private string _userName = null;
        private string _userImage = null;
        private string _catName = null;
        private string _cityName = null;
        /// <summary>
        /// Set this before any update or delete; converDataRow_To_Object leaves it at 0 even when
        /// the row carries an Article_ID.
        /// </summary>
        public int Article_ID_find
        {
            get
            {
                return _article_ID_find;
            }
            set
            {
                _article_ID_find = value;
            }
        }
        /// <summary>
        /// Filled from query results and sent by the instance Exits_Key; the insert and update
        /// methods do not send it.
        /// </summary>
        public int Article_ID
        {
            get
            {
                return _article_ID;
            }
            set
            {
                _article_ID = value;
            }
        }
        public int Cat_ID
        {
            get
            {
                return _cat_ID;
            }
            set
            {
                _cat_ID = value;
            }
        }
        public int User_ID
        {
            get
            {
                return _user_ID;
            }
            set
            {
                _user_ID = value;
            }
        }
        public int City_ID
        {
            get
            {
                return _city_ID;
            }
            set
            {
                _city_ID = value;
            }
        }
        public string ArticleName
        {
            get
            {
                return _articleName;
            }
            set
            {
                _articleName = value;
            }
        }
        public string IntroImage
        {
            get
            {
                return _introImage;
            }
            set
            {
                _introImage = value;
            }
        }
        public string MaterialMain
        {
            get
            {
                return _materialMain;
            }
            set
            {
                _materialMain = value;
            }
        }
        public string MaterialSecond
        {
            get
            {
                return _materialSecond;
            }
            set
            {
                _materialSecond = value;
            }
        }
        public string ContentArt
        {
            get
            {
                return _contentArt;
            }
            set
            {
                _contentArt = value;
            }
        }
        public DateTime DatePost
        {
            get
            {
                return _datePost;
            }
            set
            {
                _datePost = value;
            }
        }
        public int CountAverage
        {
            get
            {
                return _countAverage;
            }
            set
            {
                _countAverage = value;
            }
        }
        public DateTime DateUpdate
        {
            get
            {
                return _dateUpdate;
            }
            set
            {
                _dateUpdate = value;
            }
        }
        public double MarkAverage
        {
            get
            {
                return _markAverage;
            }
            set
            {
                _markAverage = value;
            }
        }
        public bool Hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        public string UserImage
        {
            get
            {
                return _userImage;
            }
            set
            {
                _userImage = value;
            }
        }
        public string CatName
        {
            get
            {
                return _catName;
            }
            set
            {
                _catName = value;
            }
        }
        public string CityName
        {
            get
            {
                return _cityName;
            }
            set
            {
                _cityName = value;
            }
        }
        /// <summary>
        /// Leaves every field at its default: 0 for numbers, null for strings, DateTime.MinValue
        /// for dates and false for Hidden.
        /// </summary>
        public Cls_ARTICLES()
		{
		}
		 
        /// <summary>
        /// Sets every column field except Article_ID and Article_ID_find, which stay 0. The object
        /// is ready for doInsert, but an update needs Article_ID_find assigned first.
        /// </summary>
        public Cls_ARTICLES(int cat_id, int user_id, int city_id, string articlename, string introimage, string materialmain, string materialsecond, string contentart, DateTime datepost, int countaverage, DateTime dateupdate, double markaverage, bool hidden, string username, string userimage, string catname, string cityname)
		{ 
            _cat_ID = cat_id;
            _user_ID = user_id;
            _city_ID = city_id;
            _articleName = articlename;
            _introImage = introimage;
            _materialMain = materialmain;
            _materialSecond = materialsecond;
            _contentArt = contentart;
            _datePost = datepost;
            _countAverage = countaverage;
            _dateUpdate = dateupdate;
            _markAverage = markaverage;
            _hidden = hidden;
            _userName = username;
            _userImage = userimage;
            _catName = catname;
            _cityName = cityname;		
		}
        /// <summary>
        /// Runs st_ARTICLES_Count with the Hidden flag as a bit parameter and returns the scalar it
        /// produces.
        /// </summary>
        public static int countRows(bool Hidden)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_ARTICLES_Count", objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            objComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                objConn.Open();
                // The unboxing cast needs the procedure to return an int. A null or a value of
                // another type throws here, and that is not a SqlException, so it is not logged.
                int iResult = (int)objComm.ExecuteScalar();
                return iResult;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Checks the current object's Article_ID (not Article_ID_find) through
        /// st_ARTICLES_Count_Key.
        /// </summary>
        public bool Exits_Key()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_ARTICLES_Count_Key", objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                objConn.Open();
                // Only a count of exactly 1 gives true. A count of 0, or any count above 1, gives
                // false.
                if ((int)objComm.ExecuteScalar() == 1)
                    return true;
                return false;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }
        /// <summary>
        /// Static twin of the instance Exits_Key that takes the key as an argument, so the caller
        /// needs no object. For example, Exits_Key(5) is true only when the procedure returns 1 for
        /// Article_ID 5.
        /// </summary>
        public static bool Exits_Key(int key_Article_ID)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_ARTICLES_Count_Key", objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = key_Article_ID;
                objConn.Open();
                if ((int)objComm.ExecuteScalar() == 1)
                    return true;
                return false;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Returns the largest Article_ID in the table using inline SQL. Two calls made at the same
        /// time can return the same value.
        /// </summary>
        public static int getMaxIdAuto()
        {
            SqlConnection objConn = new AccessDB().Conn;
            // ISNULL turns the NULL that MAX gives on an empty table into 0. For example, IDs 3, 7
            // and 12 give 12, and an empty table gives 0.
            string strSql = "SELECT ISNULL(MAX(Article_ID), 0) FROM tbARTICLES";
            SqlCommand objComm = new SqlCommand(strSql, objConn);
            objComm.CommandType = CommandType.Text;
            try
            {
                objConn.Open();
                return (int)objComm.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Returns a DataTable with the table's full column layout and no rows, which callers can
        /// use to build rows that match the schema.
        /// </summary>
        public static DataTable getDataTable_NULL()
        {
            SqlConnection objConn = new AccessDB().Conn;
            // TOP 0 makes the server send column metadata only, so Fill creates the columns but
            // adds no rows.
            SqlCommand objComm = new SqlCommand("Select Top 0 * From tbARTICLES", objConn);
            objComm.CommandType = CommandType.Text;
            try
            {
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                DataTable dt = new DataTable();
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Returns the first N rows of the table, with N given as text. The number is bound as a
        /// parameter rather than joined into the SQL string.
        /// </summary>
        public static DataTable getDataTable_ByTop(string top)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("Select Top (@Top) * From tbARTICLES", objConn);
            objComm.CommandType = CommandType.Text;
            int iTop;
            // The return value of TryParse is ignored, so "10" gives 10 rows, while "abc", "" or
            // null leave iTop at 0, and TOP (0) returns an empty table.
            int.TryParse(top, out iTop);
            objComm.Parameters.Add("@Top", SqlDbType.Int).Value = iTop;
            try
            {
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                DataTable dt = new DataTable();
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

		/// <summary>
		/// Returns whatever st_ARTICLES_SelectAll_Key yields, taking no parameters.
		/// </summary>
		public static DataTable getDataTable_My_Key()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_SelectAll_Key, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                DataTable dt = new DataTable();
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// strWhere is appended straight after "FROM tbARTICLES" with no separator, so it has to
        /// begin with a space and its own keyword, for example " WHERE Hidden = 0 ORDER BY
        /// DatePost". A null or empty value selects every row. The column list leaves out
        /// ContentArt.
        /// </summary>
        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                string strSql = "SELECT [Article_ID],[Cat_ID],[User_ID],[City_ID],[ArticleName],[IntroImage],[MaterialMain],[MaterialSecond],[DatePost],[CountAverage],[DateUpdate],[MarkAverage],[Hidden],[UserName],[UserImage],[CatName],[CityName] FROM tbARTICLES" + strWhere;
                DataTable dt=  Cls_ARTICLES.getDataTable_SQL_pro(strSql);
                return dt;
            }
            catch (SqlException ex)
            {
                // getDataTable_SQL_pro has already logged the error, so a database failure reaches
                // the caller as a null table rather than an exception. Exceptions of other types
                // still propagate.
                return null;
            }
        }
        /// <summary>
        /// Builds a SELECT from an optional filter and an optional sort, then runs it through
        /// getDataTable_SQL_pro. ContentArt is not in the column list, so objects converted from
        /// this result keep ContentArt null.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                // Blank or whitespace-only input adds nothing. Otherwise the keyword is prefixed,
                // so "DatePost DESC" becomes " Order By DatePost DESC". A null argument throws
                // NullReferenceException at Trim, which the SqlException handler does not catch.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else
                    FieldSort = " Order By " + FieldSort;
                // Same rule for the filter. For example, "Cat_ID = 2" with sort "DatePost DESC"
                // yields "... FROM tbARTICLES WHERE Cat_ID = 2 Order By DatePost DESC".
                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else
                    strWhere = " WHERE " + strWhere;

                // The filter and sort text go into the statement as they are, so callers must
                // supply valid T-SQL fragments.
                string sSQL = "SELECT [Article_ID],[Cat_ID],[User_ID],[City_ID],[ArticleName],[IntroImage],[MaterialMain],[MaterialSecond],[DatePost],[CountAverage],[DateUpdate],[MarkAverage],[Hidden],[UserName],[UserImage],[CatName],[CityName] FROM tbARTICLES" + strWhere + FieldSort;

                DataTable  tb = Cls_ARTICLES.getDataTable_SQL_pro(sSQL);
                return tb;
            }
            catch (SqlException ex)
            {
                return null;
            }
        }
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_processSQL", objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                objComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // The log entry includes the full statement text before the error message, so a
                // failing generated query can be reproduced from the log.
                new Log_DB().setLog(TABLE_NAME, sSQL + " - " + ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }
              
        /// <summary>
        /// Loads every row returned by st_ARTICLES_SelectAll. getArrayObject() with no arguments
        /// wraps this call.
        /// </summary>
        public static DataTable getDataTable_My()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_SelectAll, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
            DataTable dt = new DataTable();
            try
            {
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Loads the rows of st_ARTICLES_SelectAll_Hidden for the given Hidden bit. The connection
        /// is closed and the adapter, command and table are disposed in finally.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_ARTICLES_SelectAll_Hidden", objConn);
            objComm.CommandType = CommandType.StoredProcedure;

            objComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

            SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
            DataTable dt = new DataTable();
            try
            {
                objConn.Open();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objDataAdapter != null)
                    objDataAdapter.Dispose();
                if (dt != null)
                    dt.Dispose();
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Loads the row or rows st_ARTICLES_SelectByID returns for one key. getOject_Key builds
        /// its object from this table's first row.
        /// </summary>
        public static DataTable getDataTable_My(int key_Article_ID)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_SelectByID, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objConn.Open();
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = key_Article_ID;
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                DataTable dt = new DataTable();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Same key lookup as getDataTable_My(int), but through st_ARTICLES_SelectByID_Stand, which
        /// may return a different column set. converDataRow_To_Object accepts either, because it
        /// reads only the columns that are present.
        /// </summary>
        public static DataTable getDataTable_My_stand(int key_Article_ID)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_SelectByID_Stand, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = key_Article_ID;
                objConn.Open();
                SqlDataAdapter objDataAdapter = new SqlDataAdapter(objComm);
                DataTable dt = new DataTable();
                objDataAdapter.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        } 

        /// <summary>
        /// Runs any statement through st_processSQL without reading a result. It returns true when
        /// the statement completes and never returns false, because a failure escapes as an
        /// exception.
        /// </summary>
        public static bool doSQL(string sSQL)
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand("st_processSQL", objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            objComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                objConn.Open();
                objComm.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                // Unlike most methods here, this rethrows without writing to Log_DB, so failed
                // statements run through doSQL leave no log entry.
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }
         
        /// <summary>
        /// Inserts the current property values through st_ARTICLES_Insert. Article_ID and
        /// Article_ID_find are not sent. It returns 1 whenever the procedure runs without a
        /// SqlException, whatever the number of rows affected.
        /// </summary>
        public int doInsert()
		{
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_Insert, objConn);
            objComm.CommandType = CommandType.StoredProcedure; 
            try
            {
                objComm.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = Cat_ID;
                objComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                objComm.Parameters.Add("@City_ID", SqlDbType.Int).Value = City_ID;
                // The (object) cast lets ?? mix a string with DBNull. A null property becomes a
                // database NULL, while an empty string is sent as an empty string.
                objComm.Parameters.Add("@ArticleName", SqlDbType.NVarChar).Value = (object)ArticleName ?? DBNull.Value;
                objComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = (object)IntroImage ?? DBNull.Value;
                objComm.Parameters.Add("@MaterialMain", SqlDbType.NVarChar).Value = (object)MaterialMain ?? DBNull.Value;
                objComm.Parameters.Add("@MaterialSecond", SqlDbType.NVarChar).Value = (object)MaterialSecond ?? DBNull.Value;
                objComm.Parameters.Add("@ContentArt", SqlDbType.NText).Value = (object)ContentArt ?? DBNull.Value;
                // A DateTime left at its default (year 1) is sent as NULL. SQL Server's datetime
                // type cannot hold dates before 1753, so sending year 1 would fail the call.
                if (DatePost.Year == 1)
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value; 
                else
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;
                objComm.Parameters.Add("@CountAverage", SqlDbType.Int).Value = CountAverage;
                if (DateUpdate.Year == 1)
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DBNull.Value; 
                else
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DateUpdate;
                objComm.Parameters.Add("@MarkAverage", SqlDbType.Float).Value = MarkAverage;
                objComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                // UserName is bound as VarChar, while the other text columns use NVarChar.
                objComm.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                objComm.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                objComm.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = (object)CatName ?? DBNull.Value;
                objComm.Parameters.Add("@CityName", SqlDbType.NVarChar).Value = (object)CityName ?? DBNull.Value;
                objConn.Open();
                objComm.ExecuteNonQuery();
                // A fixed 1 means success; callers learn nothing about rows affected or the new
                // key.
                return 1;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
		}
        /// <summary>
        /// Rewrites the row keyed by Article_ID_find through st_ARTICLES_Update. It sends every
        /// column except Hidden, so the Hidden flag is changed only by doUpdate_ALL or
        /// doUpdateHidden.
        /// </summary>
        public int doUpdate()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_Update, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objConn.Open();
                // Article_ID_find selects the row. The row's Article_ID itself is not sent, so
                // this method cannot change the key; doUpdate_KEY does that.
                objComm.Parameters.Add("@Article_ID_find", SqlDbType.Int).Value = Article_ID_find;
                objComm.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = Cat_ID;
                objComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                objComm.Parameters.Add("@City_ID", SqlDbType.Int).Value = City_ID;
                // The if/else pairs map null to DBNull, the same as the ?? form used in doInsert,
                // so null properties overwrite stored values with NULL.
                if (ArticleName != null)
                    objComm.Parameters.Add("@ArticleName", SqlDbType.NVarChar).Value = ArticleName;
                else
                    objComm.Parameters.Add("@ArticleName", SqlDbType.NVarChar).Value = DBNull.Value;
                if (IntroImage != null)
                    objComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = IntroImage;
                else
                    objComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = DBNull.Value;
                if (MaterialMain != null)
                    objComm.Parameters.Add("@MaterialMain", SqlDbType.NVarChar).Value = MaterialMain;
                else
                    objComm.Parameters.Add("@MaterialMain", SqlDbType.NVarChar).Value = DBNull.Value;
                if (MaterialSecond != null)
                    objComm.Parameters.Add("@MaterialSecond", SqlDbType.NVarChar).Value = MaterialSecond;
                else
                    objComm.Parameters.Add("@MaterialSecond", SqlDbType.NVarChar).Value = DBNull.Value;
                objComm.Parameters.Add("@ContentArt", SqlDbType.NText).Value = (object)ContentArt ?? DBNull.Value;

                // As in doInsert, an unset date (year 1) is written as NULL, so calling this on an
                // object with DatePost never set clears the stored date.
                if (DatePost.Year == 1)
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value;  
                else
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;
                objComm.Parameters.Add("@CountAverage", SqlDbType.Int).Value = CountAverage;
                if (DateUpdate.Year == 1)
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DBNull.Value;  
                else
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DateUpdate;
                objComm.Parameters.Add("@MarkAverage", SqlDbType.Float).Value = MarkAverage;
                objComm.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                if (UserImage != null)
                    objComm.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = UserImage;
                else
                    objComm.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = DBNull.Value;
                if (CatName != null)
                    objComm.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = CatName;
                else
                    objComm.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = DBNull.Value;
                if (CityName != null)
                    objComm.Parameters.Add("@CityName", SqlDbType.NVarChar).Value = CityName;
                else
                    objComm.Parameters.Add("@CityName", SqlDbType.NVarChar).Value = DBNull.Value;
                // Returns 1 even when no row matches Article_ID_find, because the affected-row
                // count from ExecuteNonQuery is discarded.
                objComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Full rewrite of the row keyed by Article_ID_find through st_ARTICLES_Update_ALL, sending
        /// the same values as doUpdate plus Hidden.
        /// </summary>
        public int doUpdate_ALL()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_Update_ALL, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objConn.Open();
                objComm.Parameters.Add("@Article_ID_find", SqlDbType.Int).Value = Article_ID_find;
                objComm.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = Cat_ID;
                objComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                objComm.Parameters.Add("@City_ID", SqlDbType.Int).Value = City_ID;
                objComm.Parameters.Add("@ArticleName", SqlDbType.NVarChar).Value = (object)ArticleName ?? DBNull.Value;
                objComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = (object)IntroImage ?? DBNull.Value;
                objComm.Parameters.Add("@MaterialMain", SqlDbType.NVarChar).Value = (object)MaterialMain ?? DBNull.Value;
                objComm.Parameters.Add("@MaterialSecond", SqlDbType.NVarChar).Value = (object)MaterialSecond ?? DBNull.Value;
                objComm.Parameters.Add("@ContentArt", SqlDbType.NText).Value = (object)ContentArt ?? DBNull.Value;
                if (DatePost.Year == 1)
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    objComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;
                objComm.Parameters.Add("@CountAverage", SqlDbType.Int).Value = CountAverage;
                if (DateUpdate.Year == 1)
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    objComm.Parameters.Add("@DateUpdate", SqlDbType.DateTime).Value = DateUpdate;
                objComm.Parameters.Add("@MarkAverage", SqlDbType.Float).Value = MarkAverage;
                // The one parameter that doUpdate does not send; it is the field that separates
                // the two update methods.
                objComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                objComm.Parameters.Add("@UserName", SqlDbType.VarChar).Value = (object)UserName ?? DBNull.Value;
                objComm.Parameters.Add("@UserImage", SqlDbType.NVarChar).Value = (object)UserImage ?? DBNull.Value;
                objComm.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = (object)CatName ?? DBNull.Value;
                objComm.Parameters.Add("@CityName", SqlDbType.NVarChar).Value = (object)CityName ?? DBNull.Value;
                objComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }  

        /// <summary>
        /// Changes a row's primary key from one value to another with inline SQL and returns 1
        /// whether or not any row matched.
        /// </summary>
        public static int doUpdate_KEY(string Key_Article_ID_Old, string Key_Article_ID_New)
        {
            SqlConnection objConn = new AccessDB().Conn;
            string strSql = "Update tbARTICLES Set Article_ID=@Article_ID_New Where Article_ID=@Article_ID_old";
            SqlCommand objComm = new SqlCommand(strSql, objConn);
            objComm.CommandType = CommandType.Text;
            try
            {
                // The string arguments are bound to Int parameters and converted when the command
                // runs, so each must hold an integer, such as "15".
                objComm.Parameters.Add("@Article_ID_New", SqlDbType.Int).Value = Key_Article_ID_New;
                objComm.Parameters.Add("@Article_ID_old", SqlDbType.Int).Value = Key_Article_ID_Old;
                objConn.Open();
                objComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
		}
         
        /// <summary>
        /// Sets only the Hidden flag of the row keyed by Article_ID_find through
        /// st_ARTICLES_Update_Hidden; every other column is left alone.
        /// </summary>
        public int doUpdateHidden()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_Update_Hidden, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID_find; 
                objComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                objConn.Open(); 
                objComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Unlike the other writes, a database error is logged and reported as -1 instead
                // of being thrown, so callers must check for 1 or -1.
                return (-1);
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
    }
        /// <summary>
        /// Deletes the row keyed by Article_ID_find through st_ARTICLES_Delete. The loaded
        /// Article_ID is ignored, so Article_ID_find must be set first.
        /// </summary>
        public int doDelete()
        {
            SqlConnection objConn = new AccessDB().Conn;
            SqlCommand objComm = new SqlCommand(st_ARTICLES_Delete, objConn);
            objComm.CommandType = CommandType.StoredProcedure;
            try
            {
                // The procedure's parameter is @Article_ID, but its value comes from
                // Article_ID_find.
                objComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID_find;
                objConn.Open();
                objComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            { 
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (objComm != null)
                    objComm.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
        }

        /// <summary>
        /// Builds an object from one DataRow by checking, column by column, that the column exists
        /// and is not NULL. A column that is missing or NULL leaves its default value, so a row
        /// from getDataTable_Where without ContentArt converts without error.
        /// </summary>
        public static Cls_ARTICLES converDataRow_To_Object(DataRow dr)
        {
            Cls_ARTICLES obj = new Cls_ARTICLES();
            // Every cast is an unboxing cast, so the column types must match exactly: int columns
            // to int, text to string, datetime to DateTime, float to double and bit to bool. Any
            // other type throws InvalidCastException.
            if (dr.Table.Columns.Contains(fn_Article_ID))
            {
                if (dr[fn_Article_ID] != DBNull.Value)
                    obj.Article_ID = (int)dr[fn_Article_ID];
            }
            if (dr.Table.Columns.Contains(fn_Cat_ID))
            {
                if (dr[fn_Cat_ID] != DBNull.Value)
                    obj.Cat_ID = (int)dr[fn_Cat_ID];
            }
            if (dr.Table.Columns.Contains(fn_User_ID))
            {
                if (dr[fn_User_ID] != DBNull.Value)
                    obj.User_ID = (int)dr[fn_User_ID];
            }
            if (dr.Table.Columns.Contains(fn_City_ID))
            {
                if (dr[fn_City_ID] != DBNull.Value)
                    obj.City_ID = (int)dr[fn_City_ID];
            }
            if (dr.Table.Columns.Contains(fn_ArticleName))
            {
                if (dr[fn_ArticleName] != DBNull.Value)
                    obj.ArticleName = (string)dr[fn_ArticleName];
            }
            if (dr.Table.Columns.Contains(fn_IntroImage))
            {
                if (dr[fn_IntroImage] != DBNull.Value)
                    obj.IntroImage = (string)dr[fn_IntroImage];
            }
            if (dr.Table.Columns.Contains(fn_MaterialMain))
            {
                if (dr[fn_MaterialMain] != DBNull.Value)
                    obj.MaterialMain = (string)dr[fn_MaterialMain];
            }
            if (dr.Table.Columns.Contains(fn_MaterialSecond))
            {
                if (dr[fn_MaterialSecond] != DBNull.Value)
                    obj.MaterialSecond = (string)dr[fn_MaterialSecond];
            }
            // Only ContentArt is read inside a catch-all, so any failure reading it leaves
            // ContentArt null and conversion carries on with the other columns.
            try
            {
                if (dr.Table.Columns.Contains(fn_ContentArt))
                {
                    if (dr[fn_ContentArt] != DBNull.Value)
                        obj.ContentArt = (string)dr[fn_ContentArt];
                }
            } catch  {}
            if (dr.Table.Columns.Contains(fn_DatePost))
            {
                if (dr[fn_DatePost] != DBNull.Value)
                    obj.DatePost = (DateTime)dr[fn_DatePost];
            }
            if (dr.Table.Columns.Contains(fn_CountAverage))
            {
                if (dr[fn_CountAverage] != DBNull.Value)
                    obj.CountAverage = (int)dr[fn_CountAverage];
            }
            if (dr.Table.Columns.Contains(fn_DateUpdate))
            {
                if (dr[fn_DateUpdate] != DBNull.Value)
                    obj.DateUpdate = (DateTime)dr[fn_DateUpdate];
            }
            if (dr.Table.Columns.Contains(fn_MarkAverage))
            {
                // ADO.NET returns a SQL float as double, so this cast works for float columns; a
                // real column would arrive as float and fail here.
                if (dr[fn_MarkAverage] != DBNull.Value)
                    obj.MarkAverage = (double)dr[fn_MarkAverage];
            }
            if (dr.Table.Columns.Contains(fn_Hidden))
            {
                // The bit column arrives as bool. It is read only when present, so tables without
                // Hidden leave it false.
                if (dr[fn_Hidden] != DBNull.Value)
                    obj.Hidden = (bool)dr[fn_Hidden];
            }
            if (dr.Table.Columns.Contains(fn_UserName))
            {
                if (dr[fn_UserName] != DBNull.Value)
                    obj.UserName = (string)dr[fn_UserName];
            }
            if (dr.Table.Columns.Contains(fn_UserImage))
            {
                if (dr[fn_UserImage] != DBNull.Value)
                    obj.UserImage = (string)dr[fn_UserImage];
            }
            if (dr.Table.Columns.Contains(fn_CatName))
            {
                if (dr[fn_CatName] != DBNull.Value)
                    obj.CatName = (string)dr[fn_CatName];
            }
            if (dr.Table.Columns.Contains(fn_CityName))
            {
                if (dr[fn_CityName] != DBNull.Value)
                    obj.CityName = (string)dr[fn_CityName];
            }
            return obj;
        }
        /// <summary>
        /// Returns the first row from getDataTable_My(int) as an object, or null when no row has
        /// that key.
        /// </summary>
        public static Cls_ARTICLES getOject_Key(int key_Article_ID)
        {
             DataTable dt = getDataTable_My(key_Article_ID);
             // Only row 0 is converted; any further rows returned by the procedure are ignored.
             if (dt.Rows.Count > 0)
                return converDataRow_To_Object(dt.Rows[0]);
            return null;
        }
        /// <summary>
        /// Converts every row of the table, in row order, into an array of objects of the same
        /// length.
        /// </summary>
        public static Cls_ARTICLES[] getArrayObject(DataTable dt)
        {
            // An empty table gives null, not an empty array, so callers must check for null before
            // using Length or looping. A null table throws NullReferenceException here.
            if (dt.Rows.Count == 0)
                return null;
            Cls_ARTICLES[] arrObj = new Cls_ARTICLES[dt.Rows.Count];
            int iLoop = 0;
            foreach (DataRow dr in dt.Rows)
            {
                arrObj[iLoop] = converDataRow_To_Object(dr);
                iLoop++;
            }
            return arrObj;
        }

        /// <summary>
        /// Loads and converts every row from st_ARTICLES_SelectAll, returning null when the table
        /// is empty.
        /// </summary>
        public static Cls_ARTICLES[] getArrayObject()
        {
            return getArrayObject(getDataTable_My());
        }

        /// <summary>
        /// Fetches rows by key through st_ZC_GetArticle_UserName_ById via
        /// DBcommon.getDataTable_produce and returns the first one as an object, or null when
        /// nothing comes back.
        /// </summary>
        public static Cls_ARTICLES st_ZC_GetArticle_UserName_ById(int key_Article_ID)
        {
            Cls_ARTICLES pro = null;    
            DataTable resulttable = null;
            Cls_ARTICLES[] arrPro;
            try
            {
                SqlParameter par_key = new SqlParameter(fn_Article_ID, SqlDbType.Int);
                par_key.Value = key_Article_ID;
                string strSQL = "st_ZC_GetArticle_UserName_ById";
                // The parameter is named with fn_Article_ID, so its name is "Article_ID" with no @
                // prefix.
                resulttable = DBcommon.getDataTable_produce(strSQL, par_key);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // getArrayObject returns null for zero rows, and that null passes on to the caller as
            // the result.
            arrPro = getArrayObject(resulttable);
            if (arrPro != null)
            {
                pro = arrPro[0];
            }
            return pro;
        } 

        /// <summary>
        /// Passes the two DateTime arguments as TuNgay and DenNgay to st_ZC_Get_Articles_ByDate and
        /// returns the resulting table unconverted. Exceptions are rethrown without logging here.
        /// </summary>
        public static DataTable st_ZC_Get_Articles_ByDate(DateTime tungay, DateTime denngay)
        {
            DataTable table = null;
            try
            {
                SqlParameter TuNgay = new SqlParameter("TuNgay", SqlDbType.DateTime); TuNgay.Value = tungay;
                SqlParameter DenNgay = new SqlParameter("DenNgay", SqlDbType.DateTime); DenNgay.Value = denngay;
                string strSQL = "st_ZC_Get_Articles_ByDate";
                table = DBcommon.getDataTable_produce(strSQL, TuNgay, DenNgay);
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same parameters as st_ZC_Get_Articles_ByDate, sent to
        /// st_ZC_Get_Articles_ByDate_GroupCat. The raw table is returned because its columns need
        /// not match an article row.
        /// </summary>
        public static DataTable st_ZC_Get_Articles_ByDate_GroupCat(DateTime tungay, DateTime denngay)
        {
            DataTable table = null;
            try
            {
                SqlParameter TuNgay = new SqlParameter("TuNgay", SqlDbType.DateTime); TuNgay.Value = tungay;
                SqlParameter DenNgay = new SqlParameter("DenNgay", SqlDbType.DateTime); DenNgay.Value = denngay;
                string strSQL = "st_ZC_Get_Articles_ByDate_GroupCat";
                table = DBcommon.getDataTable_produce(strSQL, TuNgay, DenNgay);
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends three strings as Material1, Material2 and Material3 to st_ZC_SuggestArticles and
        /// converts the rows returned into article objects.
        /// </summary>
        public static Cls_ARTICLES[] st_ZC_SuggestArticles(string ma1, string ma2, string ma3)
        {
            DataTable resulttable = null;
            try
            {
                SqlParameter p1 = new SqlParameter("Material1", SqlDbType.NVarChar); p1.Value = ma1;
                SqlParameter p2 = new SqlParameter("Material2", SqlDbType.NVarChar); p2.Value = ma2;
                SqlParameter p3 = new SqlParameter("Material3", SqlDbType.NVarChar); p3.Value = ma3;
                string strSQL = "st_ZC_SuggestArticles";
                resulttable = DBcommon.getDataTable_produce(strSQL, p1, p2, p3);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Null when the procedure returns no rows. Otherwise each row becomes an object
            // holding only the columns that result contains.
            Cls_ARTICLES[] arrb = getArrayObject(resulttable);
            return arrb;
        }
     }
}
