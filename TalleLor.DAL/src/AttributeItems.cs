/*
 * Reads and writes rows of the SQLite table Js_AttributeItems, turning them into
 * AttributeItemsInfo objects and back. Add, Update and Delete build parameterized SQL and hand it
 * to SqliteHelper.ExecuteNonQuery. GetModel and GetList run their queries through
 * SqliteHelper.ExecuteReader and map each row with the shared private InitData. The class has no
 * fields, so its methods need no set-up and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:AttributeItems
	/// </summary>
	public class AttributeItems
	{
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.AttributeItemsInfo model)
		{
			// ItemId is not in the column list, so its value comes from the database and
			// model.ItemId is ignored; the returned number is whatever
			// SqliteHelper.ExecuteNonQuery reports for the statement.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_AttributeItems(");
			strSql.Append("AttributeId,ItemName)");
			strSql.Append(" values (");
			strSql.Append("@AttributeId,@ItemName)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AttributeId", DbType.Int32,4),
					new SQLiteParameter("@ItemName", DbType.String,100)};
			// Values are set by array index, so each index must stay matched to the position of
			// its parameter in the array above.
			parameters[0].Value = model.AttributeId;
			parameters[1].Value = model.ItemName;

			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.AttributeItemsInfo model)
		{
			// Both non-key columns are overwritten from the model for the row found by
			// model.ItemId; if no row has that id, nothing changes and this method reports
			// nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_AttributeItems set ");
			strSql.Append("AttributeId=@AttributeId,");
			strSql.Append("ItemName=@ItemName");
			strSql.Append(" where ItemId=@ItemId ");
			// @ItemId is first in the array but last in the SQL text; placeholders are matched by
			// name, so the array order only has to agree with the index assignments below.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int32,4),
					new SQLiteParameter("@AttributeId", DbType.Int32,4),
					new SQLiteParameter("@ItemName", DbType.String,100)};
			parameters[0].Value = model.ItemId;
			parameters[1].Value = model.AttributeId;
			parameters[2].Value = model.ItemName;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ItemId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_AttributeItems ");
			strSql.Append(" where ItemId=@ItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int32,4)			};
			parameters[0].Value = ItemId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.AttributeItemsInfo GetModel(int ItemId)
		{
			
			// When no row matches, the reader yields nothing and the caller gets the instance
			// built by the parameterless constructor, never null, so a missing item cannot be
			// detected by a null check.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ItemId,AttributeId,ItemName from Js_AttributeItems ");
			strSql.Append(" where ItemId=@ItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ItemId", DbType.Int32,4)			};
			parameters[0].Value = ItemId;

			TalleLor.Model.AttributeItemsInfo model=new TalleLor.Model.AttributeItemsInfo();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if(sdr.Read())
				{
					model=InitData(sdr);
				}
			}
			return model;
		}
		
		/// <summary>
		/// A NULL column reads back as DBNull, whose ToString is empty, so the guards leave that
		/// property at its constructor value instead of passing "" to int.Parse; any other
		/// non-numeric text would still make int.Parse throw. ItemName is copied as is, so NULL
		/// becomes an empty string.
		/// </summary>
		private TalleLor.Model.AttributeItemsInfo InitData(SQLiteDataReader sdr)
		{
			TalleLor.Model.AttributeItemsInfo model=new TalleLor.Model.AttributeItemsInfo();
			if (sdr["ItemId"].ToString() != "")
			{
				model.ItemId = int.Parse(sdr["ItemId"].ToString());
			}
			if (sdr["AttributeId"].ToString() != "")
			{
				model.AttributeId = int.Parse(sdr["AttributeId"].ToString());
			}
			model.ItemName = sdr["ItemName"].ToString();

			
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.AttributeItemsInfo> GetList(string strWhere)
		{
			// The rows of Js_AttributeItems matching strWhere, or every row when it is empty, are
			// read. Each row is mapped through InitData, so the
			// select must keep the ItemId, AttributeId and ItemName columns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ItemId,AttributeId,ItemName ");
			strSql.Append(" FROM Js_AttributeItems ");
			// Null and whitespace-only filters both count as empty; any other text follows " where
			// " verbatim, so the caller passes only the condition, such as AttributeId=3.
			if (strWhere != null && strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
	
			IList<TalleLor.Model.AttributeItemsInfo> AttributeItemss = new List<TalleLor.Model.AttributeItemsInfo>();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
			{
				while(sdr.Read())
				{
					AttributeItemss.Add(InitData(sdr));
				}
			}
			return AttributeItemss;
		}

		#endregion  BasicMethod
	}
}
