/*
 * Handles rows of the Js_VoteItems table, child rows grouped under a parent vId, mapping them to
 * VoteItemsInfo through SqliteHelper. Single-row methods key on viId and bind it as a parameter.
 * Both GetList overloads build a query and hand it to GetDataReader, which reads every row through
 * InitData into a list. GetList(int) narrows the list to one parent or, for zero or less, returns
 * all items, and DeleteByParentId removes every item of a parent in one statement.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TalleLor.Model;
using TalleLor.DBUtility;
using System.Data.SQLite;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:VoteItems
	/// </summary>
	public class VoteItems
	{

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int viId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_VoteItems");
			strSql.Append(" where viId=@viId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@viId", DbType.Int32,4)			};
			parameters[0].Value = viId;

			// Any matching row count above zero counts as existing.
			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.VoteItemsInfo model)
		{
			// viId is not in the column list, so model.viId plays no part in an insert; vId ties
			// the new item to its parent.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_VoteItems(");
			strSql.Append("vId,iName,ItemCount)");
			strSql.Append(" values (");
			strSql.Append("@vId,@iName,@ItemCount)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@vId", DbType.Int32,4),
					new SQLiteParameter("@iName", DbType.String,100),
					new SQLiteParameter("@ItemCount", DbType.Int32,4)};
			parameters[0].Value = model.vId;
			parameters[1].Value = model.iName;
			parameters[2].Value = model.ItemCount;

			// Passes back whatever SqliteHelper.ExecuteNonQuery returns for the insert.
			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.VoteItemsInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_VoteItems set ");
			strSql.Append("vId=@vId,");
			strSql.Append("iName=@iName,");
			strSql.Append("ItemCount=@ItemCount");
			strSql.Append(" where viId=@viId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@viId", DbType.Int32,4),
					new SQLiteParameter("@vId", DbType.Int32,4),
					new SQLiteParameter("@iName", DbType.String,100),
					new SQLiteParameter("@ItemCount", DbType.Int32,4)};
			// vId is rewritten too, so an update can move an item under another parent as well as
			// change its name and count.
			parameters[0].Value = model.viId;
			parameters[1].Value = model.vId;
			parameters[2].Value = model.iName;
			parameters[3].Value = model.ItemCount;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int viId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete From Js_VoteItems ");
			strSql.Append(" where viId=@viId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@viId", DbType.Int32,4)			};
			parameters[0].Value = viId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.VoteItemsInfo GetModel(int viId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select viId,vId,iName,ItemCount from Js_VoteItems ");
			strSql.Append(" where viId=@viId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@viId", DbType.Int32,4)			};
			parameters[0].Value = viId;

			// Returned only when no row has this viId, giving a default VoteItemsInfo instead of
			// null.
			TalleLor.Model.VoteItemsInfo model=new TalleLor.Model.VoteItemsInfo();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				if(sdr.Read())
				{
					return InitData(sdr);
				}
			}
			return model;
		}

        /// <summary>
        /// Reads columns by name and parses the three numeric ones from their strings, so a NULL in
        /// any of them, which becomes an empty string, makes Int32.Parse throw.
        /// </summary>
        private VoteItemsInfo InitData(SQLiteDataReader sdr)
        {
            VoteItemsInfo model = new VoteItemsInfo();
            model.viId = Int32.Parse(sdr["viId"].ToString());
            model.vId = Int32.Parse(sdr["vId"].ToString());
            model.iName = sdr["iName"].ToString();
            model.ItemCount = Int32.Parse(sdr["ItemCount"].ToString());
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.VoteItemsInfo> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select viId,vId,iName,ItemCount ");
			strSql.Append(" FROM Js_VoteItems ");
			return GetDataReader(strSql.ToString());
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<TalleLor.Model.VoteItemsInfo> GetDataReader(string strSql)
        {
            IList<TalleLor.Model.VoteItemsInfo> list = new List<TalleLor.Model.VoteItemsInfo>();
            // The SQL runs without parameters, so callers pass a finished statement; the using
            // block disposes the reader after the last row, and also if mapping a row throws.
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    list.Add(InitData(sdr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TalleLor.Model.VoteItemsInfo> GetList(int vid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select viId,vId,iName,ItemCount ");
            strSql.Append(" FROM Js_VoteItems ");
            // A vid of zero or less adds no filter, so every item of every parent comes back; e.g.
            // GetList(0) returns the same rows as GetList().
            if (vid > 0)
                strSql.Append(" Where Vid=" + vid);
            return GetDataReader(strSql.ToString());
        }
        /// <summary>
        /// 删除子项
        /// </summary>
        public void DeleteByParentId(int vid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete From Js_VoteItems ");
            // Removes all children of the parent in one statement; a vid with no items deletes
            // nothing.
            strSql.Append(" where vId=@vId ");
            SQLiteParameter[] parameters = {new SQLiteParameter("@vId", DbType.Int32,4)	};
            parameters[0].Value = vid;
            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
		#endregion  BasicMethod
	}
}
