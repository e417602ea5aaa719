/*
 * Maps rows of the Js_Attributes table to and from AttributesInfo objects through SqliteHelper.
 * Add, Update and Delete build parameterized statements from the model's fields. GetModel and
 * GetList open a reader and hand each row to the private InitData, the one place where column
 * values become model properties. The class keeps no state, so its methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using TalleLor.Model;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// Js_Attributes数据访问类
	/// </summary>
	public class Attributes
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.AttributesInfo model)
		{
			// AttributeId is not among the inserted columns and the new row's id is not read back
			// into model; the return value is passed straight through from
			// SqliteHelper.ExecuteNonQuery.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Attributes(");
			strSql.Append("CategoryId,Name,Help,AllowSearch,AllowUser,AllowMulti)");
			strSql.Append(" values (");
			strSql.Append("@CategoryId,@Name,@Help,@AllowSearch,@AllowUser,@AllowMulti)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Help", DbType.String,500),
					new SQLiteParameter("@AllowSearch", DbType.Boolean,1),
					new SQLiteParameter("@AllowUser", DbType.Boolean,1),
					new SQLiteParameter("@AllowMulti", DbType.Boolean,1)};
			parameters[0].Value = model.CategoryId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Help;
			parameters[3].Value = model.AllowSearch;
			parameters[4].Value = model.AllowUser;
			parameters[5].Value = model.AllowMulti;

			return  SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.AttributesInfo model)
		{
			// Every column is overwritten from model, so a caller changing one field should start
			// from a model loaded by GetModel, or the other columns take the model's defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Attributes set ");
			strSql.Append("CategoryId=@CategoryId,");
			strSql.Append("Name=@Name,");
			strSql.Append("Help=@Help,");
			strSql.Append("AllowSearch=@AllowSearch,");
			strSql.Append("AllowUser=@AllowUser,");
			strSql.Append("AllowMulti=@AllowMulti");
			strSql.Append(" where AttributeId=@AttributeId ");
			// @AttributeId leads the array but closes the SQL; values bind by name, so only the
			// index assignments below have to agree with this order.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AttributeId", DbType.Int32,4),
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Help", DbType.String,500),
					new SQLiteParameter("@AllowSearch", DbType.Boolean,1),
					new SQLiteParameter("@AllowUser", DbType.Boolean,1),
					new SQLiteParameter("@AllowMulti", DbType.Boolean,1)};
			parameters[0].Value = model.AttributeId;
			parameters[1].Value = model.CategoryId;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.Help;
			parameters[4].Value = model.AllowSearch;
			parameters[5].Value = model.AllowUser;
			parameters[6].Value = model.AllowMulti;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int AttributeId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Attributes ");
			strSql.Append(" where AttributeId=@AttributeId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AttributeId", DbType.Int32,4)			};
			parameters[0].Value = AttributeId;

			// An id that matches no row deletes nothing.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.AttributesInfo GetModel(int AttributeId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  AttributeId,CategoryId,Name,Help,AllowSearch,AllowUser,AllowMulti from Js_Attributes ");
			strSql.Append(" where AttributeId=@AttributeId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AttributeId", DbType.Int32,4)			};
			parameters[0].Value = AttributeId;

			// This blank model is returned when no row matches, so an unknown id gives an
			// AttributesInfo with default values rather than null.
			TalleLor.Model.AttributesInfo model=new TalleLor.Model.AttributesInfo();
			using ( SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				if(sdr.Read())
				{
					model=InitData(sdr);
				}
			}
			return model;
		}

		/// <summary>
		/// Reads the reader's current row by column name, so any query passing a reader here must
		/// select all seven columns. A NULL column becomes an empty string through ToString and is
		/// skipped, leaving the model's default.
		/// </summary>
		private TalleLor.Model.AttributesInfo InitData(SQLiteDataReader sdr)
		{
            TalleLor.Model.AttributesInfo model=new TalleLor.Model.AttributesInfo();
            if(sdr["AttributeId"].ToString()!="")
			{
				model.AttributeId=int.Parse(sdr["AttributeId"].ToString());
			}
			if(sdr["CategoryId"].ToString()!="")
			{
				model.CategoryId=int.Parse(sdr["CategoryId"].ToString());
			}
			model.Name=sdr["Name"].ToString();
			model.Help=sdr["Help"].ToString();
			if(sdr["AllowSearch"].ToString()!="")
			{
				// The flag is true for 1 or for true in any letter case; other non-empty text,
				// such as 0 or False, gives false.
				if((sdr["AllowSearch"].ToString()=="1")||(sdr["AllowSearch"].ToString().ToLower()=="true"))
				{
				model.AllowSearch=true;
				}
				else
				{
					model.AllowSearch=false;
				}
			}
			if(sdr["AllowUser"].ToString()!="")
			{
				if((sdr["AllowUser"].ToString()=="1")||(sdr["AllowUser"].ToString().ToLower()=="true"))
				{
				model.AllowUser=true;
				}
				else
				{
					model.AllowUser=false;
				}
			}
			if(sdr["AllowMulti"].ToString()!="")
			{
				if((sdr["AllowMulti"].ToString()=="1")||(sdr["AllowMulti"].ToString().ToLower()=="true"))
				{
				model.AllowMulti=true;
				}
				else
				{
					model.AllowMulti=false;
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.AttributesInfo> GetList(string strWhere)
		{
			// The attributes matching strWhere, or all of them when it is empty, in no specified order.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AttributeId,CategoryId,Name,Help,AllowSearch,AllowUser,AllowMulti ");
			strSql.Append(" FROM Js_Attributes ");
			// A null or whitespace-only filter adds no where clause; otherwise strWhere is
			// appended as is and must be a condition on Js_Attributes columns.
			if (strWhere != null && strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			IList<TalleLor.Model.AttributesInfo> list = new List<TalleLor.Model.AttributesInfo>();
			using ( SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString())){
				while(sdr.Read())
				{
					list.Add(InitData(sdr));
				}
			}
			return list;
		}


	}
}
