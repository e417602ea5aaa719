/*
 * Each read of BbsDbAcess builds a new DbAccess on DataSourcePath.BbsData when
 * Utils.BbsDataBasePath is non-null; otherwise it returns the last one built, initially null.
 */
using System.Data.SqlClient;
using System.Web;

using TalleLor.Components.DBProvider;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business 
{
	/// <summary>
    /// 社区数据库
	/// </summary>
	public class Bbs : DbBaseClass
	{

		#region 构造函数
		public Bbs()
		{
		}
		#endregion

		#region BbsDbAccess
		DbAccess db = null;
		public DbAccess BbsDbAcess
		{
			get
			{
				if (Utils.BbsDataBasePath != null)
				{
					db = new DbAccess(DataSourcePath.BbsData);
				}
				return db;
			}
		}
		#endregion
	}
}
