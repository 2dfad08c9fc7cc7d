/*
 * Reads and writes region rows of tbREGIONS, each holding a numeric ID, a name and a hidden flag.
 * An instance carries one region's values in its properties, and the write methods send those
 * values to stored procedures. Every database method opens its own connection from AccessDB, runs
 * one command, and closes the connection in a finally block, so no connection state is shared
 * between calls. Read methods return DataTables, which converDataRow_To_Object, getOject_Key and
 * getArrayObject turn into Cls_REGIONS objects. Most methods log a SqlException to Log_DB under
 * the table name and rethrow it, but doSQL, doUpdateHidden, getDataTable_Where and
 * getDataTable_Time handle it differently.
 */
namespace Library.Business
{
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using MyLog;
  using LibraryConnectDB;

  public class Cls_REGIONS
  {
    /*-------------- */
    #region Khai báo các Stored

    protected const string st_REGIONS_Insert = "st_REGIONS_Insert";
    /// <summary>
    /// Stored procedure names the methods pass as command text; countRows, both Exits_Key overloads
    /// and getDataTable_Hidden write their procedure names inline instead.
    /// </summary>
    protected const string st_REGIONS_Update = "st_REGIONS_Update";
    protected const string st_REGIONS_Update_ALL = "st_REGIONS_Update_ALL";
    protected const string st_REGIONS_Update_Hidden = "st_REGIONS_Update_Hidden";
    protected const string st_REGIONS_Delete = "st_REGIONS_Delete";
    protected const string st_REGIONS_SelectAll = "st_REGIONS_SelectAll";
    protected const string st_REGIONS_SelectAll_Key = "st_REGIONS_SelectAll_Key";
    protected const string st_REGIONS_SelectByID = "st_REGIONS_SelectByID";
    protected const string st_REGIONS_SelectByID_Stand = "st_REGIONS_SelectByID_Stand";

    #endregion
    /*-------------- */
    /* ---------------------- DACLARE VARIABLE ------------------------ */

    #region Khai báo biến dùng trong truy vấn

    protected string sSQL;

    /// <summary>
    /// Used both as the table name in text SQL and as the source tag for every Log_DB entry.
    /// </summary>
    protected const string TABLE_NAME = "tbREGIONS";

    //Tên trường trong CSDL
    public const string fn_Region_ID = "Region_ID";//Mã khu vực
    /// <summary>
    /// Column names are used by converDataRow_To_Object to find values in a DataRow, so they must
    /// match the result columns exactly.
    /// </summary>
    public const int len_Region_ID = 4;
    public const string fn_RegionName = "RegionName";//Tên khu vực
    public const int len_RegionName = 100;
    public const string fn_Hidden = "Hidden";//ẩn
    public const int len_Hidden = 1;
    #endregion


    #region  Get And Set giá trị từ bảng REGIONS
    /// <summary>
    /// Identifies the row that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete act on;
    /// Region_ID holds the row's own ID, so set this one before any of those calls.
    /// </summary>
    private int _region_ID_find; // get/set value field  Region_ID
    public int Region_ID_find
    {
      get { return _region_ID_find; }
      set { _region_ID_find = value; }
    }

    /// <summary>
    /// Filled from a loaded row and read by the instance Exits_Key; no write method sends it.
    /// </summary>
    private int _region_ID; // get/set value field  Region_ID
    public int Region_ID
    {
      get { return _region_ID; }
      set { _region_ID = value; }
    }

    private string _regionName; // get/set value field  RegionName
    public string RegionName
    {
      get { return _regionName; }
      set { _regionName = value; }
    }

    private bool _hidden; // get/set value field  Hidden
    public bool Hidden
    {
      get { return _hidden; }
      set { _hidden = value; }
    }

    #endregion

    /* ---------------------- FINISH DACLARE ------------------------ */

    /* ------------------------CONSTRUCTOR --------------------------- */

    #region Hàm tạo có tham số
    public Cls_REGIONS()
    { }

    /// <summary>
    /// Leaves both ID properties at 0, so Region_ID_find must be set before this object is used to
    /// update or delete.
    /// </summary>
    public Cls_REGIONS(
             string regionname, 
             bool hidden)
    {
      _regionName = regionname;
      _hidden = hidden;
    }
    #endregion

    /*------------- Các hàm chức năng  ---------------*/

    #region Đếm số bản ghi trong bảng
    public static int countRows(bool Hidden)
    {
      // Opens a new connection for this call only; finally closes it on success and failure alike.
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_REGIONS_Count", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
      try
      {
        conn.Open();
        // Casts the scalar straight to int, so the procedure must return an int column in its
        // first cell.
        int iReturn = (int)Cmd.ExecuteScalar();
        return iReturn;
      }
      catch (SqlException sqlEx)
      {
        // Logs the message under TABLE_NAME, then rethrows so the caller still sees the failure.
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }


   
    #endregion
    #region kiểm tra khóa có tồn tại trong bảng hay ko
    /// <summary>
    /// Kiểm tra khóa tồn tại
    /// </summary>
    /// <returns> neu trùng khóa trả về True</returns>
    public bool Exits_Key()
    {
      // Checks the Region_ID property of this instance, not Region_ID_find.
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_REGIONS_Count_Key", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value = Region_ID;
        conn.Open();
        // True only when the count is exactly 1; a count of 0 or of 2 or more both give false.
        if ((int)Cmd.ExecuteScalar() == 1) return true;
        return false;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    /// <summary>
    /// Same check as the instance overload, but takes the ID as an argument so no object is needed.
    /// </summary>
    public static bool Exits_Key(int key_Region_ID)
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_REGIONS_Count_Key", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value = key_Region_ID;
        conn.Open();
        if ((int)Cmd.ExecuteScalar() == 1) return true;
        return false;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region Lấy số thứ tự tự tăng lớn nhất
    /// <summary>
    /// Lấy số thứ tự tự tăng lớn nhất
    /// </summary>
    public static int getMaxIdAuto()
    {
      SqlConnection conn = new AccessDB().Conn;
      // ISNULL turns the NULL of MAX on an empty table into 0; with IDs 1, 3 and 7 the result is
      // 7.
      String sql = "SELECT ISNULL(MAX(Region_ID), 0) FROM " + TABLE_NAME;
      SqlCommand Cmd = new SqlCommand(sql, conn);
      Cmd.CommandType = CommandType.Text;
      try
      {
        conn.Open();
        // Returns the largest ID without reserving it, so a value read here can differ from the
        // next ID the insert procedure assigns.
        return (int)Cmd.ExecuteScalar();
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion

    /*--------------------- getDataTable lấy dữ liệu ------------------*/
    #region Lấy dữ liệu trong bảng ra Datatable với lệnh Where trong csdl

    public static DataTable getDataTable_NULL()
    {
      SqlConnection conn = new AccessDB().Conn;
      // TOP 0 returns no rows but fills the DataTable with the table's columns, giving an empty
      // table with the right schema.
      SqlCommand Cmd = new SqlCommand("Select Top 0 * From tbREGIONS", conn);
      Cmd.CommandType = CommandType.Text;
      try
      {
        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
        DataTable Dtb = new DataTable();
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    public static DataTable getDataTable_ByTop(string top)
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("Select Top (@top) * From tbREGIONS", conn);
      Cmd.CommandType = CommandType.Text;
      int topCount;
      // A non-numeric or null string fails TryParse and becomes 0; "10" returns at most 10 rows,
      // while "abc" returns an empty table with columns.
      if (!int.TryParse(top, out topCount)) topCount = 0;
      // The row count goes in as a parameter, so only an integer reaches the TOP clause.
      Cmd.Parameters.Add("@top", SqlDbType.Int).Value = topCount;
      try
      {
        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
        DataTable Dtb = new DataTable();
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    public static DataTable getDataTable_My_Key()
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_SelectAll_Key, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
        DataTable Dtb = new DataTable();
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    /// <summary>
    /// Appends strWhere straight after the table name, so the caller must supply its own leading
    /// space and WHERE or ORDER BY keyword.
    /// </summary>
    public static DataTable getDataTable_Time(string strWhere)
    {
      try
      {
        string sel = "SELECT * FROM tbREGIONS" + strWhere;
        return getDataTable_SQL_pro(sel);
      }
      catch (SqlException)
      {
        return null;
      }
    }

    public static DataTable getDataTable_Where(string strWhere, string FieldSort)
    {
      try
      {
        // Trim throws NullReferenceException on a null argument, and the catch does not handle it,
        // so it reaches the caller.
        if (FieldSort.Trim().Length == 0) FieldSort = ""; else FieldSort = " Order By " + FieldSort;
        if (strWhere.Trim().Length == 0) strWhere = "";
        else strWhere = " WHERE " + strWhere;
        // With strWhere "Hidden = 0" and FieldSort "RegionName DESC" the text becomes "SELECT *
        // FROM tbREGIONS WHERE Hidden = 0 Order By RegionName DESC"; empty strings leave out
        // either clause.
        string sel = "SELECT * FROM tbREGIONS" + strWhere + FieldSort;
        return getDataTable_SQL_pro(sel);
      }
      catch (SqlException)
      {
        return null;
      }
    }

    /// <summary>
    /// Passes the whole SQL text as one NVarChar parameter to st_processSQL, which runs it on the
    /// server; getDataTable_Where and getDataTable_Time build their queries through this method.
    /// </summary>
    public static DataTable getDataTable_SQL_pro(string sSQL)
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_processSQL", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      DataTable Dtb = new DataTable();
      try
      {
        Cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        // The log entry includes the SQL text ahead of the message, so the failing statement can
        // be found in the log.
        new Log_DB().setLog(TABLE_NAME, sSQL + " - " + sqlEx.Message);
        throw sqlEx;

      }
      finally
      {
        if (Dtb != null) Dtb.Dispose();
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    /// <summary>
    /// Returns the rows of st_REGIONS_SelectAll; getArrayObject with no arguments turns this table
    /// into objects.
    /// </summary>
    public static DataTable getDataTable_My()
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_SelectAll, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
      DataTable Dtb = new DataTable();
      try
      {
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Dtb != null) Dtb.Dispose();
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    /// <summary>
    /// Selects rows by the hidden flag through st_REGIONS_SelectAll_Hidden.
    /// </summary>
    public static DataTable getDataTable_Hidden(bool Hidden)
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_REGIONS_SelectAll_Hidden", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
      SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
      DataTable Dtb = new DataTable();
      try
      {
        conn.Open();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Adapter != null) Adapter.Dispose();
        if (Dtb != null) Dtb.Dispose();
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }

    /// <summary>
    /// Overload that selects a single region by ID; getOject_Key reads the first row of its result.
    /// </summary>
    public static DataTable getDataTable_My(int key_Region_ID)
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_SelectByID, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        conn.Open();
        // The parameter is added after the connection opens, which works because it only has to
        // exist before Fill runs the command.
        Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value = key_Region_ID;
        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
        DataTable Dtb = new DataTable();
        Adapter.Fill(Dtb);
        return Dtb;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    /*---------------------doSQL ---------------------*/
    #region Thực hiện lệnh SQL
    public static bool doSQL(string sSQL)
    {
      // Runs any statement through st_processSQL without returning rows, and true only means no
      // exception occurred.
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand("st_processSQL", conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      Cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
      try
      {
        conn.Open();
        Cmd.ExecuteNonQuery();
        return true;
      }
      catch (SqlException sqlEx)
      {
        // Unlike most methods here, rethrows without writing to Log_DB.
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    /*----------------------- DO ACTION ----------------------*/

    #region Thực hiện thêm mới
    /// <summary>
    /// Thực hiện thêm mới
    /// </summary>
    public int doInsert()
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_Insert, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        // A null RegionName is sent as DBNull, because a parameter whose value is null is not sent
        // to the procedure at all.
        Cmd.Parameters.Add("@RegionName", SqlDbType.NVarChar).Value = (object)RegionName ?? System.DBNull.Value;
        // Sends no ID, so the procedure must create the key; the method returns 1 whenever the
        // call does not throw, whatever the number of affected rows.
        Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

        conn.Open();
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region Thực hiện update bình thường
    public int doUpdate()//Thực hiện update bình thường
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_Update, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        conn.Open();
        // Only the key and the name are sent; the Hidden property is not passed to
        // st_REGIONS_Update.
        Cmd.Parameters.Add("@Region_ID_find", SqlDbType.Int).Value = Region_ID_find;
        // Same null handling as doInsert: a null name is stored as database NULL.
        if (RegionName != null) Cmd.Parameters.Add("@RegionName", SqlDbType.NVarChar).Value = RegionName;
        else Cmd.Parameters.Add("@RegionName", SqlDbType.NVarChar).Value = System.DBNull.Value;
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region Thực hiện update _All
    public int doUpdate_ALL()//Thực hiện update tất cả
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_Update_ALL, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        conn.Open();
        // Sends the key together with both name and hidden flag, so every field except the key is
        // replaced from this instance.
        Cmd.Parameters.Add("@Region_ID_find", SqlDbType.Int).Value = Region_ID_find;
        Cmd.Parameters.Add("@RegionName", SqlDbType.NVarChar).Value = (object)RegionName ?? System.DBNull.Value;
        Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region Thực hiện update khóa chính
    /// <summary>
    /// Thực hiện update khóa chính
    /// </summary>
    public static int doUpdate_KEY(string Key_Region_ID_Old, string Key_Region_ID_New)//Thực hiện update khóa 
    {
      SqlConnection conn = new AccessDB().Conn;
      // Changes the primary key itself; rows in other tables that point to the old ID are not
      // touched by this statement.
      String sql = "Update " + TABLE_NAME + " Set Region_ID=@Region_ID_New Where Region_ID=@Region_ID_old";
      SqlCommand Cmd = new SqlCommand(sql, conn);
      Cmd.CommandType = CommandType.Text;

      try
      {
        // The string arguments are given to Int parameters and converted when the command runs; a
        // value that does not parse as an integer fails at that point.
        Cmd.Parameters.Add("@Region_ID_New", SqlDbType.Int).Value = Key_Region_ID_New;
        Cmd.Parameters.Add("@Region_ID_old", SqlDbType.Int).Value = Key_Region_ID_Old;

        conn.Open();
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region Thực hiện upodate hidden
    /// <summary>
    /// Thực hiện update ẩn hiện thu tục
    /// </summary>
    public int doUpdateHidden()
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_Update_Hidden, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        // The procedure's @Region_ID parameter gets Region_ID_find, as in doDelete.
        Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value = Region_ID_find;
        Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

        conn.Open();
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        // Logs the error and returns -1 instead of rethrowing, so callers must check for -1 rather
        // than catch.
        return -1;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    #region thực hiện delete

    public int doDelete()
    {
      SqlConnection conn = new AccessDB().Conn;
      SqlCommand Cmd = new SqlCommand(st_REGIONS_Delete, conn);
      Cmd.CommandType = CommandType.StoredProcedure;
      try
      {
        // Deletes the row named by Region_ID_find; returns 1 even when no row had that ID.
        Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value = Region_ID_find;

        conn.Open();
        Cmd.ExecuteNonQuery();
        return 1;
      }
      catch (SqlException sqlEx)
      {
        new Log_DB().setLog(TABLE_NAME, sqlEx.Message);
        throw sqlEx;
      }
      finally
      {
        if (Cmd != null) Cmd.Dispose();
        if (conn != null) conn.Close();
      }
    }
    #endregion
    /*------------------- convert ---------------------*/
    #region convert file dataRow và Array

    public static Cls_REGIONS converDataRow_To_Object(DataRow dr)
    {
      Cls_REGIONS reg = new Cls_REGIONS();
      // A missing column or a DBNull value leaves the property at its default of 0, null or false.
      if (dr.Table.Columns.Contains(fn_Region_ID))
        if (dr[fn_Region_ID] != DBNull.Value) reg.Region_ID = (int)dr[fn_Region_ID];
      if (dr.Table.Columns.Contains(fn_RegionName))
        if (dr[fn_RegionName] != DBNull.Value) reg.RegionName = (string)dr[fn_RegionName];
      if (dr.Table.Columns.Contains(fn_Hidden))
        if (dr[fn_Hidden] != DBNull.Value) reg.Hidden = (bool)dr[fn_Hidden];
     
      return reg;
    }

    public static Cls_REGIONS getOject_Key(int key_Region_ID)
    {
      // Returns null when no row has the ID, otherwise the object built from the first row.
      DataTable dt = getDataTable_My(key_Region_ID);
      if (dt.Rows.Count > 0)
        return converDataRow_To_Object(dt.Rows[0]);
      return null;
    }
    public static Cls_REGIONS[] getArrayObject(DataTable dt)
    {
      // An empty table gives null, not an empty array, so callers must check for null before
      // looping.
      if (dt.Rows.Count == 0) return null;
      Cls_REGIONS[] arr = new Cls_REGIONS[dt.Rows.Count];
      int i = 0;
      foreach (DataRow dr in dt.Rows)
      {
        // Keeps the row order of the table, one object for each row.
        arr[i] = converDataRow_To_Object(dr);
        i++;
      }
      return arr;
    }
    public static Cls_REGIONS[] getArrayObject()
    {
      // Loads every row through getDataTable_My and converts it, giving null when the table is
      // empty.
      return getArrayObject(Cls_REGIONS.getDataTable_My());
    }

    #endregion
  }
}
