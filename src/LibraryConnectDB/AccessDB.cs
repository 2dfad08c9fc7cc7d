using System.Configuration;
using System.Data.SqlClient;

namespace LibraryConnectDB
{
    /// <summary>
    /// Kết nối tới CSDL SQL Server theo chuỗi kết nối "ConnectionString"
    /// trong file cấu hình của chương trình (connectionStrings).
    /// </summary>
    public class AccessDB
    {
        #region Khai báo chuỗi kết nối
        public const string ConnectionStringName = "ConnectionString";
        #endregion

        #region Kết nối
        private SqlConnection _conn;
        /// <summary>
        /// Kết nối mới, chưa mở.
        /// </summary>
        public SqlConnection Conn
        {
            get { return _conn; }
        }

        public AccessDB()
        {
            _conn = new SqlConnection(ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString);
        }
        #endregion
    }
}
