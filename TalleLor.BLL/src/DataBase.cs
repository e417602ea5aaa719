using System;
using TalleLor.DBUtility;

namespace TalleLor.BLL
{
    /// <summary>
    /// 数据库维护
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 压缩数据库
        /// </summary>
        public bool Compression()
        {
            try
            {
                SqliteHelper.ExecuteNonQuery("VACUUM");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
