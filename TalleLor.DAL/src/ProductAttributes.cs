/*
 * Reads and writes rows of the Js_ProductAttributes table, each tying a ProductId and an
 * AttributeId to a text value, by building parameterized SQL and passing it to SqliteHelper.
 * GetModel and GetList both turn reader rows into ProductAttributesInfo objects through the shared
 * InitData mapper, so a column change has to be made in the SQL text and in InitData together. The
 * class keeps no state, so each call stands alone and calls may come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;
using TalleLor.Model;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:ProductAttributes
	/// </summary>
	public class ProductAttributes
	{
		public ProductAttributes()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int PAId)
		{
			// Counts rows with the given key. Convert.ToInt64 is used because a SQLite count comes
			// back as a 64-bit integer, and a null or DBNull result is treated as not found.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_ProductAttributes");
			strSql.Append(" where PAId=@PAId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PAId", DbType.Int32,4)			};
			parameters[0].Value = PAId;

			object obj=SqliteHelper.ExecuteScalar(strSql.ToString(),parameters);
			return obj!=null && obj!=DBNull.Value && Convert.ToInt64(obj)>0;
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.ProductAttributesInfo model)
		{
			// PAId is not in the column list, so its value is left to the table itself. The method
			// returns whatever SqliteHelper.ExecuteNonQuery returns, not the new PAId.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_ProductAttributes(");
			strSql.Append("ProductId,AttributeId,ValueStr)");
			strSql.Append(" values (");
			strSql.Append("@ProductId,@AttributeId,@ValueStr)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@AttributeId", DbType.Int32,4),
					new SQLiteParameter("@ValueStr", DbType.String,100)};
			parameters[0].Value = model.ProductId;
			parameters[1].Value = model.AttributeId;
			parameters[2].Value = model.ValueStr;

			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.ProductAttributesInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_ProductAttributes set ");
			strSql.Append("ProductId=@ProductId,");
			strSql.Append("AttributeId=@AttributeId,");
			strSql.Append("ValueStr=@ValueStr");
			strSql.Append(" where PAId=@PAId ");
			// Parameters bind by name, so @PAId can sit first in this array while the SQL uses it
			// last. Every column is overwritten, so a model field left unset writes its default
			// value.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PAId", DbType.Int32,4),
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@AttributeId", DbType.Int32,4),
					new SQLiteParameter("@ValueStr", DbType.String,100)};
			parameters[0].Value = model.PAId;
			parameters[1].Value = model.ProductId;
			parameters[2].Value = model.AttributeId;
			parameters[3].Value = model.ValueStr;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int PAId)
		{
			
			// A PAId with no matching row simply deletes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_ProductAttributes ");
			strSql.Append(" where PAId=@PAId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PAId", DbType.Int32,4)			};
			parameters[0].Value = PAId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.ProductAttributesInfo GetModel(int PAId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  PAId,ProductId,AttributeId,ValueStr from Js_ProductAttributes ");
			strSql.Append(" where PAId=@PAId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PAId", DbType.Int32,4)			};
			parameters[0].Value = PAId;

			// When no row matches, this empty model is returned rather than null, so callers that
			// must tell a missing record apart should call Exists first.
			TalleLor.Model.ProductAttributesInfo model=new TalleLor.Model.ProductAttributesInfo();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				if(sdr.Read())
				{
					model=InitData(sdr);
				}
			}
			return model;
		}

		/// <summary>
		/// Maps the current reader row by column name. A NULL column turns into an empty string
		/// through ToString, so the matching integer field keeps its default, while a non-empty
		/// value that is not an integer makes int.Parse throw. ValueStr is copied as text, so NULL
		/// becomes an empty string.
		/// </summary>
		private TalleLor.Model.ProductAttributesInfo InitData(SQLiteDataReader sdr)
		{
			TalleLor.Model.ProductAttributesInfo model=new TalleLor.Model.ProductAttributesInfo();
			if(sdr["PAId"].ToString()!="")
			{
				model.PAId=int.Parse(sdr["PAId"].ToString());
			}
			if(sdr["ProductId"].ToString()!="")
			{
				model.ProductId=int.Parse(sdr["ProductId"].ToString());
			}
			if(sdr["AttributeId"].ToString()!="")
			{
				model.AttributeId=int.Parse(sdr["AttributeId"].ToString());
			}
			model.ValueStr=sdr["ValueStr"].ToString();
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.ProductAttributesInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select PAId,ProductId,AttributeId,ValueStr ");
			strSql.Append(" FROM Js_ProductAttributes ");
			IList<TalleLor.Model.ProductAttributesInfo> list=new List<TalleLor.Model.ProductAttributesInfo>();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql.ToString()))
			{
				// Each row read becomes a new ProductAttributesInfo through InitData; an empty
				// table yields an empty list, never null.
				while(sdr.Read())
				{
					list.Add(InitData(sdr));
				}
			}
			return list;
		}

		#endregion  BasicMethod
	}
}
