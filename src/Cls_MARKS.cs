/*
 * Maps rows of the tbMARKS table, each linking a user and an article to a numeric mark, a like
 * flag and a hidden flag, to Cls_MARKS objects and back. Static methods read data through stored
 * procedures or SQL text and return DataTables or scalar counts. converDataRow_To_Object,
 * getArrayObject and getOject_Key then turn those tables into objects. Instance methods write the
 * object's own properties back: doInsert sends the data properties, while doUpdate, doUpdate_ALL,
 * doUpdateHidden and doDelete find their row by Mark_ID_find, so that property must be set before
 * calling them. Methods that build their own SqlCommand create an AccessDB connection, open it
 * just before executing and close it in finally, and most log SqlException messages to Log_DB
 * under TABLE_NAME.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LibraryConnectDB;
using System.Data.Common;
using MyLog;
using Library.Business;
namespace Library.Business
{
    /// <summary>
    /// Holds one tbMARKS row in its properties; the static methods work without any instance, while
    /// the write methods read this instance's properties as their parameter values.
    /// </summary>
    public class Cls_MARKS
    {
        #region protected StoreProcedure
        /// <summary>
        /// Names of the stored procedures used for the standard insert, update, delete and select
        /// calls; other procedure names are written inline in the methods below.
        /// </summary>
        protected const string st_MARKS_Insert = "st_MARKS_Insert";
        protected const string st_MARKS_Update = "st_MARKS_Update";
        protected const string st_MARKS_Update_ALL = "st_MARKS_Update_ALL";
        protected const string st_MARKS_Update_Hidden = "st_MARKS_Update_Hidden";
        protected const string st_MARKS_Delete = "st_MARKS_Delete";
        protected const string st_MARKS_SelectAll = "st_MARKS_SelectAll";
        protected const string st_MARKS_SelectAll_Key = "st_MARKS_SelectAll_Key";
        protected const string st_MARKS_SelectByID = "st_MARKS_SelectByID";
        protected const string  st_MARKS_SelectByID_Stand = "st_MARKS_SelectByID_Stand";
        #endregion

        #region protected TableName
        /// <summary>
        /// Passed to Log_DB as the source of each logged SqlException; the inline SQL strings spell
        /// tbMARKS directly instead of using this constant.
        /// </summary>
        protected const string TABLE_NAME = "tbMARKS";
        #endregion

        #region Fields & Length
        /// <summary>
        /// Column names that converDataRow_To_Object looks for in a DataTable and that the st_ZC
        /// methods use as parameter names.
        /// </summary>
        public const string fn_Mark_ID = "Mark_ID";
        public const int len_Mark_ID = 4;
        public const string fn_User_ID = "User_ID";
        public const int len_User_ID = 4;
        public const string fn_Article_ID = "Article_ID";
        public const int len_Article_ID = 4;
        public const string fn_ArticleMark = "ArticleMark";
        public const int len_ArticleMark = 8;
        public const string fn_isLike = "isLike";
        public const int len_isLike = 1;
        public const string fn_Hidden = "Hidden";
        public const int len_Hidden = 1;
        #endregion

        #region Properties
        protected string sSQL;

        /// <summary>
        /// Key of the row that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete act on.
        /// converDataRow_To_Object fills Mark_ID only, so after loading an object, copy Mark_ID
        /// into Mark_ID_find before updating or deleting that row.
        /// </summary>
        private int _mark_ID_find;
        private int _mark_ID;
        public int Mark_ID_find
        {
            get { return _mark_ID_find; }
            set { _mark_ID_find = value; }
        }
     
        /// <summary>
        /// Filled from the Mark_ID column on load and sent by the instance Exits_Key; none of the
        /// write methods send it.
        /// </summary>
        public int Mark_ID
        {
            get { return _mark_ID; }
            set { _mark_ID = value; }
        }

        private int _user_ID;
        public int User_ID
        {
            get { return _user_ID; }
            set { _user_ID = value; }
        }

        private int _article_ID;
        public int Article_ID
        {
            get { return _article_ID; }
            set { _article_ID = value; }
        }

        /// <summary>
        /// Sent as SqlDbType.Float and read back with a direct (double) cast, so the column must
        /// come back as a double value.
        /// </summary>
        private double _articleMark;
        public double ArticleMark
        {
            get { return _articleMark; }
            set { _articleMark = value; }
        }

        private bool _isLike;
        public bool isLike
        {
            get { return _isLike; }
            set { _isLike = value; }
        }

        /// <summary>
        /// Bit flag that the select and count overloads taking a bool filter on; doInsert,
        /// doUpdate_ALL and doUpdateHidden write it, doUpdate does not.
        /// </summary>
        private bool _hidden;
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every property at its default (0, 0.0, false), which is also what
        /// converDataRow_To_Object keeps for columns that are absent or DBNull.
        /// </summary>
        public Cls_MARKS() { }

        /// <summary>
        /// Sets the five data properties for a new mark; Mark_ID and Mark_ID_find stay 0, which
        /// doInsert does not need because it sends no key.
        /// </summary>
        public Cls_MARKS(int user_id, int article_id, double articlemark, bool islike, bool hidden)
        {
            
            this._user_ID = user_id;
            this._article_ID = article_id;
            this._articleMark = articlemark;
            this._isLike = islike;
            this._hidden = hidden;
        }

        #endregion

        #region Private Methols
        #endregion

        #region countRows
        /// <summary>
        /// Asks st_MARKS_Count for the number of rows with the given Hidden value and returns that
        /// scalar.
        /// </summary>
        public static int countRows(bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_Count", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                SQLConn.Open();
                // ExecuteScalar returns an object, and the (int) cast unboxes it, so the procedure
                // has to return an int in the first column of the first row, not another numeric
                // type or DBNull.
                int irow = (int)SQLComm.ExecuteScalar();
                return irow;
            }
            catch (SqlException ex)
            {
                // Logs the message under TABLE_NAME, then rethrows so the caller still sees the
                // failure; the finally block closes the connection on both paths.
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region check Exits_Key
        /// <summary>
        /// Checks for a row with this object's Mark_ID through st_MARKS_Count_Key; it gives true
        /// only when the scalar is exactly 1, so a count of 0 or any count above 1 gives false.
        /// </summary>
        public bool Exits_Key()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_Count_Key", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                
                SQLComm.Parameters.Add("@Mark_ID", SqlDbType.Int).Value = Mark_ID;
                SQLConn.Open();
                if ((int)SQLComm.ExecuteScalar() == 1) return true;
                return false;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        /// <summary>
        /// Static form of the same check for a given key, so a key can be tested without building
        /// an object; for example, key 7 with one matching row returns true.
        /// </summary>
        public static bool Exits_Key(int key_Mark_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_Count_Key", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {

                SQLComm.Parameters.Add("@Mark_ID", SqlDbType.Int).Value = key_Mark_ID;
                SQLConn.Open();
                if ((int)SQLComm.ExecuteScalar() == 1) return true;
                return false;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getMaxIdAuto
        /// <summary>
        /// Returns the largest Mark_ID, and ISNULL turns the NULL that MAX gives on an empty table
        /// into 0; for example, keys 3, 8 and 5 give 8, and no rows give 0.
        /// </summary>
        public static int getMaxIdAuto()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            string sSQL = "SELECT ISNULL(MAX(Mark_ID), 0) FROM tbMARKS";
            SqlCommand SQLComm = new SqlCommand(sSQL, SQLConn);
            SQLComm.CommandType = CommandType.Text;
            try
            {
                SQLConn.Open();
                return (int)SQLComm.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getDataTable_NULL
        /// <summary>
        /// TOP 0 returns no rows, but the adapter still builds the columns of tbMARKS, giving an
        /// empty table shaped like the table.
        /// </summary>
        public static DataTable getDataTable_NULL()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("Select Top 0 * From tbMARKS", SQLConn);
            SQLComm.CommandType = CommandType.Text;
            try
            {
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                SQLConn.Open();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion


        #region getDataTable Big Top
        /// <summary>
        /// Reads the first N rows, with N parsed from top and bound as a parameter, so no text from
        /// top reaches the SQL.
        /// </summary>
        public static DataTable getDataTable_ByTop(string top)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            int iTop;
            // TryParse leaves iTop at 0 on failure, so "25" returns at most 25 rows while "abc" or
            // an empty string returns an empty table with columns only; a negative number is
            // rejected by the server as a TOP value, and that error is logged and rethrown.
            int.TryParse(top, out iTop);
            SqlCommand SQLComm = new SqlCommand("Select Top (@Top) * From tbMARKS", SQLConn);
            SQLComm.CommandType = CommandType.Text;
            SQLComm.Parameters.Add("@Top", SqlDbType.Int).Value = iTop;
            try
            {
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                SQLConn.Open();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion


        #region getDataTable_MyKey
        /// <summary>
        /// Fills a table from st_MARKS_SelectAll_Key; which rows and columns come back is decided
        /// by that procedure.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_SelectAll_Key, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                SQLConn.Open();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getData Datatable  with strWhere
        /// <summary>
        /// Appends strWhere directly after FROM tbMARKS with no space or keyword added, so the
        /// caller passes the whole clause with a leading space. For example, " WHERE User_ID = 3"
        /// gives SELECT * FROM tbMARKS WHERE User_ID = 3. A SqlException from the query, already
        /// logged by getDataTable_SQL_pro, becomes a null return.
        /// </summary>
        public static DataTable getDataTable_Time(string strWhere)
        {
            DataTable dt;
            try
            {
                string mSQL = string.Empty;
                mSQL = "SELECT" + " * FROM tbMARKS" + strWhere;
                dt = getDataTable_SQL_pro(mSQL);
                return dt;
            }
            catch (SqlException)
            {
                return null;
            }

        }
        #endregion

        #region getDataTable_Where
        /// <summary>
        /// Builds the query from optional filter and sort text: blank strings add nothing, and
        /// other text gets WHERE or Order By in front. For strWhere "Hidden = 0" and FieldSort
        /// "Mark_ID DESC" the query is SELECT * FROM tbMARKS WHERE Hidden = 0 Order By Mark_ID
        /// DESC. A null argument throws at Trim, which is not a SqlException and so passes through
        /// this catch.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere,string FieldSort)
        {
            DataTable dt;
            try
            {
                if (FieldSort.Trim().Length == 0) FieldSort = "";
                else FieldSort = " Order By " + FieldSort;

                if (strWhere.Trim().Length == 0) strWhere = "";
                else strWhere = " WHERE " + strWhere;

                string mSQL;
                mSQL = "SELECT" + " * FROM tbMARKS" + strWhere + FieldSort;
                dt = getDataTable_SQL_pro(mSQL);
                return dt;
            }
            catch (SqlException)
            {
                return null;
            }

        }
        #endregion

        #region getDataTable_SQL_proc
        /// <summary>
        /// Sends any SQL text to the st_processSQL procedure as one NVarChar parameter and fills a
        /// table from the result set it returns; getDataTable_Time and getDataTable_Where both go
        /// through here.
        /// </summary>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_processSQL", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            DataTable myidt = new DataTable();
            try
            {
                SQLComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                SQLConn.Open();
                iSqlDataAdapter.Fill(myidt);
                return myidt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                // The log entry puts the SQL text before the error message, so the exact failing
                // statement is recorded.
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, sSQL + " - " + ex.Message);
                throw ex;
            }
            finally
            {
                if (myidt != null) myidt.Dispose();
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getDataTable
        /// <summary>
        /// Reads all rows through st_MARKS_SelectAll; getArrayObject() without arguments converts
        /// this result into objects.
        /// </summary>
        public static DataTable getDataTable_My()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_SelectAll, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
            DataTable idt = new DataTable();
            try
            {
                SQLConn.Open();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (idt != null) idt.Dispose();
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getDataTable
        /// <summary>
        /// Reads rows filtered by the Hidden flag, which is passed as a Bit parameter to
        /// st_MARKS_SelectAll_Hidden.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectAll_Hidden", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
            DataTable idt = new DataTable();
            try
            {
                SQLConn.Open();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (iSqlDataAdapter != null) iSqlDataAdapter.Dispose();
                if (idt != null) idt.Dispose();
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion


        #region getDataTable_MyKey
        /// <summary>
        /// Fetches the row for one key through st_MARKS_SelectByID. Adding the parameter after Open
        /// still works, because parameters only need to exist when Fill executes the command.
        /// getOject_Key reads only the first row of this table.
        /// </summary>
        public static DataTable getDataTable_My(int key_Mark_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_SelectByID, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SQLConn.Open();
                SQLComm.Parameters.Add("@Mark_ID", SqlDbType.Int).Value = key_Mark_ID;
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region countBy User_ID and Article_ID
        /// <summary>
        /// Returns the rows for one user and article pair. Unlike most methods here, a SqlException
        /// is logged and turned into a null return, so callers must check for null as well as for
        /// an empty table.
        /// </summary>
        public static DataTable getDataTable_With_User_ID_Article_ID(int User_ID, int Article_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectBy_User_ID_Article_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            try
            {
                SQLConn.Open();
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }

        /// <summary>
        /// Counts the rows for a user and article pair through st_MARKS_CountBy_User_ID_Article_ID
        /// and unboxes the scalar to int; errors are logged and rethrown.
        /// </summary>
        public static int count_With_User_ID_Article_ID(int User_ID, int Article_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_CountBy_User_ID_Article_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            try
            {
                SQLConn.Open();
                int irow = (int)SQLComm.ExecuteScalar();
                return irow;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getDataTable
        /// <summary>
        /// Rows of one user filtered by the Hidden flag; errors are logged and rethrown, while the
        /// one-argument overload below returns null instead.
        /// </summary>
        public static DataTable getDataTable_With_User_ID(int User_ID, bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectByUser_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                SQLConn.Open();
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }


        /// <summary>
        /// Rows of one user from st_MARKS_SelectByUser_ID_All, with no Hidden filter; a
        /// SqlException is logged and gives null rather than an exception.
        /// </summary>
        public static DataTable getDataTable_With_User_ID(int User_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectByUser_ID_All", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
            try
            {
                SQLConn.Open();
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch(SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }

        /// <summary>
        /// Counts one user's rows with the given Hidden value and unboxes the scalar to int; errors
        /// are logged and rethrown.
        /// </summary>
        public static int countByUser_ID(int User_ID, bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_CountByUser_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@User_ID", SqlDbType.NVarChar).Value = User_ID;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                SQLConn.Open();
                int irow = (int)SQLComm.ExecuteScalar();
                return irow;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region getDataTable
        /// <summary>
        /// Rows of one article filtered by Hidden; errors are logged and rethrown, while the
        /// one-argument overload below returns null instead.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID, bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectByArticle_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                SQLConn.Open();
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;

            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        /// <summary>
        /// All rows of one article regardless of Hidden; a SqlException is logged and gives null.
        /// </summary>
        public static DataTable getDataTable_With_Article_ID(int Article_ID)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_SelectByArticle_ID_All", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
            try
            {
                SQLConn.Open();
                SqlDataAdapter iSqlDataAdapter = new SqlDataAdapter(SQLComm);
                DataTable idt = new DataTable();
                iSqlDataAdapter.Fill(idt);
                return idt;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                return null;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        /// <summary>
        /// Counts one article's rows for the given Hidden value, unboxing the scalar to int; errors
        /// are logged and rethrown.
        /// </summary>
        public static int countByArticle_ID(int Article_ID, bool Hidden)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_MARKS_CountByArticle_ID", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@Article_ID", SqlDbType.NVarChar).Value = Article_ID;
            SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                SQLConn.Open();
                int irow = (int)SQLComm.ExecuteScalar();
                return irow;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Runs any SQL statement text through st_processSQL without reading results and returns
        /// true once it has executed. A SqlException is rethrown without being logged, so this
        /// method never returns false.
        /// </summary>
        public static Boolean doSQL(string sSQL)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand("st_processSQL", SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            SQLComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                SQLConn.Open(); SQLComm.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                throw (ex);
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion
        #region doInsert
        /// <summary>
        /// Inserts the object's User_ID, Article_ID, ArticleMark, isLike and Hidden through
        /// st_MARKS_Insert and returns 1 once the command runs. The new key is not read back, so
        /// Mark_ID on this object stays as it was.
        /// </summary>
        public int doInsert()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_Insert, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {

                SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                SQLComm.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                SQLComm.Parameters.Add("@isLike", SqlDbType.Bit).Value = isLike;
                SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                SQLConn.Open();
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region doUpdate
        /// <summary>
        /// Updates the row keyed by Mark_ID_find with the user, article, mark and like values.
        /// Hidden is not sent, so changing it takes doUpdate_ALL or doUpdateHidden. The method
        /// returns 1 whenever the command runs, even when no row had that key.
        /// </summary>
        public int doUpdate()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_Update, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SQLConn.Open();
                SQLComm.Parameters.Add("@Mark_ID_find", SqlDbType.Int).Value = this.Mark_ID_find;
                SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                SQLComm.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                SQLComm.Parameters.Add("@isLike", SqlDbType.Bit).Value = isLike;
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region doUpdate_ALL
        /// <summary>
        /// Same as doUpdate, but also sends Hidden, so it writes all five data columns of the row
        /// keyed by Mark_ID_find.
        /// </summary>
        public int doUpdate_ALL()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_Update_ALL, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SQLConn.Open();
                SQLComm.Parameters.Add("@Mark_ID_find", SqlDbType.Int).Value = this.Mark_ID_find;
                SQLComm.Parameters.Add("@User_ID", SqlDbType.Int).Value = User_ID;
                SQLComm.Parameters.Add("@Article_ID", SqlDbType.Int).Value = Article_ID;
                SQLComm.Parameters.Add("@ArticleMark", SqlDbType.Float).Value = ArticleMark;
                SQLComm.Parameters.Add("@isLike", SqlDbType.Bit).Value = isLike;
                SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region doUpdate Old Key
        /// <summary>
        /// Changes a row's key with inline SQL; the two string arguments are bound to Int
        /// parameters, so their text is converted to int when the command runs. For example, old
        /// "4" and new "9" move row 4 to key 9. The method returns 1 once the statement runs,
        /// whether or not a row had the old key.
        /// </summary>
        public static int doUpdate_KEY(string Key_Mark_ID_Old, string Key_Mark_ID_New)
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            string mSQL = string.Empty;
            mSQL = "Update tbMARKS Set Mark_ID=@Mark_ID_New Where Mark_ID=@Mark_ID_old";
            SqlCommand SQLComm = new SqlCommand(mSQL, SQLConn);
            SQLComm.CommandType = CommandType.Text;
            try
            {
                SQLComm.Parameters.Add("@Mark_ID_New", SqlDbType.Int).Value = Key_Mark_ID_New;
                SQLComm.Parameters.Add("@Mark_ID_old", SqlDbType.Int).Value = Key_Mark_ID_Old;
                SQLConn.Open();
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region doUpdate Hidden
        public int doUpdateHidden()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_Update_Hidden, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SQLComm.Parameters.Add("@Mark_ID", SqlDbType.Int).Value = Mark_ID_find;
                SQLComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                SQLConn.Open();
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                return -1;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion

        #region doDelete
        /// <summary>
        /// Deletes the row keyed by Mark_ID_find (not Mark_ID) through st_MARKS_Delete; it returns
        /// 1 once the command runs, and errors are logged and rethrown.
        /// </summary>
        public int doDelete()
        {
            AccessDB AccessDb = new AccessDB();
            SqlConnection SQLConn = AccessDb.Conn;
            SqlCommand SQLComm = new SqlCommand(st_MARKS_Delete, SQLConn);
            SQLComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SQLComm.Parameters.Add("@Mark_ID", SqlDbType.Int).Value = Mark_ID_find;
                SQLConn.Open();
                SQLComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB iLog_DB = new Log_DB();
                iLog_DB.setLog(Cls_MARKS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (SQLComm != null) SQLComm.Dispose();
                if (SQLConn != null) SQLConn.Close();
            }
        }
        #endregion



        #region Convert Object
        /// <summary>
        /// Copies each known column into a new object only when the row's table has that column and
        /// the value is not DBNull, so a partial result, such as one with only ArticleMark, still
        /// converts and leaves the rest at their defaults. The casts unbox directly: Mark_ID,
        /// User_ID and Article_ID must arrive as int, ArticleMark as double and the flags as bool,
        /// or an InvalidCastException is thrown.
        /// </summary>
        public static Cls_MARKS converDataRow_To_Object(DataRow dr)
        {
            Cls_MARKS iObj = new Cls_MARKS();
            if (dr.Table.Columns.Contains(fn_Mark_ID))
                if (dr[fn_Mark_ID] != System.DBNull.Value) iObj.Mark_ID = (int)dr[fn_Mark_ID];
            if (dr.Table.Columns.Contains(fn_User_ID))
                if (dr[fn_User_ID] != System.DBNull.Value) iObj.User_ID = (int)dr[fn_User_ID];
            if (dr.Table.Columns.Contains(fn_Article_ID))
                if (dr[fn_Article_ID] != System.DBNull.Value) iObj.Article_ID = (int)dr[fn_Article_ID];
            if (dr.Table.Columns.Contains(fn_ArticleMark))
                if (dr[fn_ArticleMark] != System.DBNull.Value) iObj.ArticleMark = (double)dr[fn_ArticleMark];
            if (dr.Table.Columns.Contains(fn_isLike))
                if (dr[fn_isLike] != System.DBNull.Value) iObj.isLike = (bool)dr[fn_isLike];
            if (dr.Table.Columns.Contains(fn_Hidden))
                if (dr[fn_Hidden] != System.DBNull.Value) iObj.Hidden = (bool)dr[fn_Hidden];
            return iObj;
        }
        /// <summary>
        /// Loads one object by key, taking the first row if there is one and returning null when
        /// the key has no row.
        /// </summary>
        public static Cls_MARKS getOject_Key(int key_Mark_ID)
        {
            DataTable dt = getDataTable_My(key_Mark_ID);
            if (dt.Rows.Count > 0)
            {
                return converDataRow_To_Object(dt.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// Converts each row, in order, into an array of the same length. An empty table gives null
        /// rather than an empty array, which the st_ZC methods test for. The table itself must not
        /// be null, so results of the methods above that return null on error need checking first.
        /// </summary>
        public static Cls_MARKS[] getArrayObject(DataTable dt)
        {
            if (dt.Rows.Count == 0)
                return null;
            Cls_MARKS[] iArray = new Cls_MARKS[dt.Rows.Count];
            Int32 j = 0;
            foreach (DataRow dr in dt.Rows)
            {
                iArray[j] = converDataRow_To_Object(dr);
                j++;
            }
            return iArray;
        }

        /// <summary>
        /// Loads every row through getDataTable_My and converts it; like the other overload, it
        /// gives null when the table is empty.
        /// </summary>
        public static Cls_MARKS[] getArrayObject()
        {
            return getArrayObject(getDataTable_My());
        }
        #endregion

        #region mystored

        /// <summary>
        /// Returns the ArticleMark of the first row that st_ZC_CheckRateByUserArticle gives for the
        /// article and user, or -1 when it gives no rows; for example, a stored mark of 4.5 returns
        /// 4.5. The parameters carry the bare column names from fn_Article_ID and fn_User_ID, and
        /// the call goes through DBcommon.getDataTable_produce rather than a connection of its own.
        /// </summary>
        public static double st_ZC_CheckRateByUserArticle(int Article_ID, int User_ID)
        {
            double _result = -1;
            try
            {
                //Create Parameter
                System.Data.SqlClient.SqlParameter Article_ID_Param = new System.Data.SqlClient.SqlParameter(fn_Article_ID, System.Data.SqlDbType.Int);
                Article_ID_Param.Value = Article_ID;
                System.Data.SqlClient.SqlParameter User_ID_Param = new System.Data.SqlClient.SqlParameter(fn_User_ID, System.Data.SqlDbType.Int);
                User_ID_Param.Value = User_ID;


                DataTable dt = DBcommon.getDataTable_produce("st_ZC_CheckRateByUserArticle", Article_ID_Param, User_ID_Param);
                Cls_MARKS[] iObjects = getArrayObject(dt);
                if (iObjects != null)
                {
                    // Only the first row is used, even if the procedure returns several.
                    _result = iObjects[0].ArticleMark;
                }
                else
                {
                    _result = -1;
                }
            }
            catch (Exception ex)
            {
                // Any exception, not only SqlException, goes on to the caller, and nothing is
                // logged at this level.
                throw ex;
            }

            return _result;
        }
        /// <summary>
        /// Returns the Mark_ID of the first row that st_ZC_GetMarkID_ByUserArticle gives for the
        /// article and user, or -1 when there is none. If the result set has rows but no Mark_ID
        /// column, the converted object keeps its default, so 0 is returned rather than -1.
        /// </summary>
        public static int st_ZC_GetMarkID_ByUserArticle(int Article_ID, int User_ID)
        {
            int _result = -1;
            try
            {
                //Create Parameter
                System.Data.SqlClient.SqlParameter Article_ID_Param = new System.Data.SqlClient.SqlParameter(fn_Article_ID, System.Data.SqlDbType.Int);
                Article_ID_Param.Value = Article_ID;
                System.Data.SqlClient.SqlParameter User_ID_Param = new System.Data.SqlClient.SqlParameter(fn_User_ID, System.Data.SqlDbType.Int);
                User_ID_Param.Value = User_ID;


                DataTable dt = DBcommon.getDataTable_produce("st_ZC_GetMarkID_ByUserArticle", Article_ID_Param, User_ID_Param);
                Cls_MARKS[] iObjects = getArrayObject(dt);
                if (iObjects != null)
                {
                    _result = iObjects[0].Mark_ID;
                }
                else
                {
                    _result = -1;
                }
            }
            catch (Exception ex)
            {
                // As in st_ZC_CheckRateByUserArticle, every exception is rethrown unchanged and
                // nothing is logged here.
                throw ex;
            }

            return _result;
        }

        #endregion
    }
}
