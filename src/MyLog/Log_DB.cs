using System;
using System.IO;

namespace MyLog
{
    /// <summary>
    /// Ghi lỗi CSDL vào file Log_DB.txt trong thư mục chạy chương trình.
    /// </summary>
    public class Log_DB
    {
        #region Khai báo file log
        public const string FILE_NAME = "Log_DB.txt";
        private static readonly object _lock = new object();
        #endregion

        #region Ghi log
        /// <summary>
        /// Ghi một dòng: ngày giờ, tên bảng, thông báo lỗi.
        /// </summary>
        public void setLog(string tableName, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + tableName + "\t"
                + (message ?? "").Replace("\r", " ").Replace("\n", " ") + Environment.NewLine;
            lock (_lock)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME), line);
            }
        }
        #endregion
    }
}
