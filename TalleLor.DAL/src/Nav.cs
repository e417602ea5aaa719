/*
 * Reads and writes rows of the Js_Nav navigation table as NavInfo objects through SqliteHelper,
 * binding values as named parameters. GetModel, GetList and GetNav each open a reader, pass every
 * row they keep to InitData, and dispose the reader in a finally block. Both list queries sort by
 * sequence ascending, so that column sets the display order. GetNav also keeps only rows whose
 * isshow is above zero. A missing id yields an empty NavInfo rather than null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using TalleLor.Model;
using System.Collections.Generic;
using TalleLor.DBUtility;//Please add references
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Nav
	/// </summary>
	public class Nav
	{
		public Nav()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(NavInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			// id is left out of the column list, so any Id on the model is not written. The method
			// returns 1 whenever ExecuteNonQuery does not throw.
			strSql.Append("insert into Js_Nav(");
			strSql.Append("ctype,cid,name,isshow,sequence,opennew,url,position)");
			strSql.Append(" values (");
			strSql.Append("@ctype,@cid,@name,@isshow,@sequence,@opennew,@url,@position)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ctype", DbType.String,50),
					new SQLiteParameter("@cid", DbType.Int32,4),
					new SQLiteParameter("@name", DbType.String,100),
					new SQLiteParameter("@isshow", DbType.Int32,4),
					new SQLiteParameter("@sequence", DbType.Int32,4),
					new SQLiteParameter("@opennew", DbType.Int32,4),
					new SQLiteParameter("@url", DbType.String,400),
					new SQLiteParameter("@position", DbType.String,50)};
			// Values are set by array position, so this order must follow the parameter array
			// above.
			parameters[0].Value = model.Ctype;
			parameters[1].Value = model.Cid;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.IsShow;
			parameters[4].Value = model.Sequence;
			parameters[5].Value = model.OpenNew;
			parameters[6].Value = model.Url;
			parameters[7].Value = model.Position;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
			return 1;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(NavInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			// All eight data columns are replaced, so a partial edit needs a model that still
			// carries the current values of the rest.
			strSql.Append("update Js_Nav set ");
			strSql.Append("ctype=@ctype,");
			strSql.Append("cid=@cid,");
			strSql.Append("name=@name,");
			strSql.Append("isshow=@isshow,");
			strSql.Append("sequence=@sequence,");
			strSql.Append("opennew=@opennew,");
			strSql.Append("url=@url,");
			strSql.Append("position=@position");
			strSql.Append(" where id=@id ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,4),
					new SQLiteParameter("@ctype", DbType.String,50),
					new SQLiteParameter("@cid", DbType.Int32,4),
					new SQLiteParameter("@name", DbType.String,100),
					new SQLiteParameter("@isshow", DbType.Int32,4),
					new SQLiteParameter("@sequence", DbType.Int32,4),
					new SQLiteParameter("@opennew", DbType.Int32,4),
					new SQLiteParameter("@url", DbType.String,400),
					new SQLiteParameter("@position", DbType.String,50)};
			// Id comes first here, so each later index is one higher than in Add.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Ctype;
			parameters[2].Value = model.Cid;
			parameters[3].Value = model.Name;
			parameters[4].Value = model.IsShow;
			parameters[5].Value = model.Sequence;
			parameters[6].Value = model.OpenNew;
			parameters[7].Value = model.Url;
			parameters[8].Value = model.Position;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Nav ");
			strSql.Append(" where id=@id ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,4)
};
			parameters[0].Value = id;

			// The affected-row count is not checked, so an id with no row is deleted silently.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public NavInfo GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  id,ctype,cid,name,isshow,sequence,opennew,url,position from Js_Nav ");
			strSql.Append(" where id=@id ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,4)
			};
			parameters[0].Value = id;
			
			// Returned unchanged when no row has this id, so callers cannot test the result for
			// null.
			NavInfo model=new NavInfo();
			SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters);
            try
            {
                if (sdr.Read())
                {
                    model = InitData(sdr);
                }
            }
            finally
            {
                if (sdr != null) sdr.Dispose();
            }
			return model;
		}

        private NavInfo InitData(SQLiteDataReader sdr)
        {
            NavInfo model = new NavInfo();
            // Convert.ToInt32 throws InvalidCastException on a NULL (DBNull) column, so id, cid,
            // isshow, sequence and opennew must hold values. Text columns turn NULL into an empty
            // string instead.
            model.Id = Convert.ToInt32(sdr["id"]);
            model.Ctype = sdr["ctype"].ToString();
            model.Cid = Convert.ToInt32(sdr["cid"]);
            model.Name = sdr["name"].ToString();
            model.IsShow = Convert.ToInt32(sdr["isshow"]);
            model.Sequence = Convert.ToInt32(sdr["sequence"]);
            model.OpenNew = Convert.ToInt32(sdr["opennew"]);
            model.Url = sdr["url"].ToString();
            model.Position = sdr["position"].ToString();
            return model;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<NavInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,ctype,cid,name,isshow,sequence,opennew,url,position ");
			strSql.Append(" FROM Js_Nav ");
            // strWhere is inserted into the SQL verbatim. Blank text lists every row, and null
            // throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
			// ORDER BY is appended after the optional WHERE, as SQL requires. Rows with equal
			// sequence come back in no fixed order.
			strSql.Append("  Order by sequence asc");

            IList<NavInfo> list = new List<NavInfo>();
			SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString());
            try
            {
                while (sdr.Read())
                {
                    list.Add(InitData(sdr));
                }
            }
            finally
            {
                if (sdr != null) sdr.Dispose();
            }
			return list;
		}
        /// <summary>
        /// 查询导航列表
        /// </summary>
        /// <returns></returns>
        public IList<NavInfo> GetNav()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ctype,cid,name,isshow,sequence,opennew,url,position ");
            // isshow>0 treats any positive value as visible. A value of 0 hides an item, while 1
            // or 2 both show it.
            strSql.Append(" FROM Js_Nav where isshow>0  Order by sequence asc ");
            IList<NavInfo> list = new List<NavInfo>();
            SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString());
            try
            {
                while (sdr.Read())
                {
                    list.Add(InitData(sdr));
                }

            }
            finally
            {
                // Disposed in finally so the reader is released even if InitData throws on a bad
                // row.
                if (sdr != null) sdr.Dispose();
            }
            return list;
        }
		#endregion  BasicMethod
		#region  ExtensionMethod

		#endregion  ExtensionMethod
	}
}
