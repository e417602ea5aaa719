/*
 * Reads and writes shipping methods in the Js_Shipping table, each with a name, a weight and extra
 * weight, a price and extra price, a description, a sort sequence and default and enabled flags.
 * Every method builds parameterized SQL and hands it to SqliteHelper. GetModel and GetList share
 * InitData to turn reader rows into ShippingInfo objects, so the column lists in the SQL and the
 * reads in InitData have to change together. No state is kept between calls.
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
	/// 数据访问类:Shipping
	/// </summary>
	public class Shipping
	{
		public Shipping()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.ShippingInfo model)
		{
			// ShippingId is left out of the column list so the table supplies it. The method
			// returns whatever SqliteHelper.ExecuteNonQuery returns, not the new ShippingId.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Shipping(");
			strSql.Append("Name,Weight,AddWeight,Price,AddPrice,Description,Sequence,IsDefault,IsEnable)");
			strSql.Append(" values (");
			strSql.Append("@Name,@Weight,@AddWeight,@Price,@AddPrice,@Description,@Sequence,@IsDefault,@IsEnable)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@AddWeight", DbType.Int32,4),
					new SQLiteParameter("@Price", DbType.Decimal),
					new SQLiteParameter("@AddPrice", DbType.Decimal),
					new SQLiteParameter("@Description", DbType.String,4000),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1),
					new SQLiteParameter("@IsEnable", DbType.Boolean,1)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Weight;
			parameters[2].Value = model.AddWeight;
			parameters[3].Value = model.Price;
			parameters[4].Value = model.AddPrice;
			parameters[5].Value = model.Description;
			parameters[6].Value = model.Sequence;
			parameters[7].Value = model.IsDefault;
			parameters[8].Value = model.IsEnable;

			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.ShippingInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Shipping set ");
			strSql.Append("Name=@Name,");
			strSql.Append("Weight=@Weight,");
			strSql.Append("AddWeight=@AddWeight,");
			strSql.Append("Price=@Price,");
			strSql.Append("AddPrice=@AddPrice,");
			strSql.Append("Description=@Description,");
			strSql.Append("Sequence=@Sequence,");
			strSql.Append("IsDefault=@IsDefault,");
			strSql.Append("IsEnable=@IsEnable");
			strSql.Append(" where ShippingId=@ShippingId ");
			// Parameters bind by name, so @ShippingId may be first in the array but last in the
			// SQL. All nine data columns are overwritten, so a model with unset fields writes
			// their default values.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShippingId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@AddWeight", DbType.Int32,4),
					new SQLiteParameter("@Price", DbType.Decimal),
					new SQLiteParameter("@AddPrice", DbType.Decimal),
					new SQLiteParameter("@Description", DbType.String,4000),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1),
					new SQLiteParameter("@IsEnable", DbType.Boolean,1)};
			parameters[0].Value = model.ShippingId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Weight;
			parameters[3].Value = model.AddWeight;
			parameters[4].Value = model.Price;
			parameters[5].Value = model.AddPrice;
			parameters[6].Value = model.Description;
			parameters[7].Value = model.Sequence;
			parameters[8].Value = model.IsDefault;
			parameters[9].Value = model.IsEnable;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ShippingId)
		{
			
			// An id with no matching row deletes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Shipping ");
			strSql.Append(" where ShippingId=@ShippingId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShippingId", DbType.Int32,4)			};
			parameters[0].Value = ShippingId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.ShippingInfo GetModel(int ShippingId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ShippingId,Name,Weight,AddWeight,Price,AddPrice,Description,Sequence,IsDefault,IsEnable from Js_Shipping ");
			strSql.Append(" where ShippingId=@ShippingId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ShippingId", DbType.Int32,4)			};
			parameters[0].Value = ShippingId;

			// An id with no row leaves this new, empty ShippingInfo as the result, so a null check
			// never detects a missing record.
			TalleLor.Model.ShippingInfo model=new TalleLor.Model.ShippingInfo();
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
		/// Maps the current row by column name. A NULL column reads as an empty string, so each
		/// guarded numeric or flag field keeps its model default, while Name and Description become
		/// empty strings.
		/// </summary>
		private TalleLor.Model.ShippingInfo InitData(SQLiteDataReader sdr)
		{
			TalleLor.Model.ShippingInfo model=new TalleLor.Model.ShippingInfo();
			if(sdr["ShippingId"].ToString()!="")
			{
				model.ShippingId=int.Parse(sdr["ShippingId"].ToString());
			}
			model.Name=sdr["Name"].ToString();
			if(sdr["Weight"].ToString()!="")
			{
				model.Weight=int.Parse(sdr["Weight"].ToString());
			}
			if(sdr["AddWeight"].ToString()!="")
			{
				model.AddWeight=int.Parse(sdr["AddWeight"].ToString());
			}
			if(sdr["Price"].ToString()!="")
			{
				// decimal.Parse reads the text with the current culture's number format, so the
				// stored text must match that format.
				model.Price=decimal.Parse(sdr["Price"].ToString());
			}
			if(sdr["AddPrice"].ToString()!="")
			{
				model.AddPrice=decimal.Parse(sdr["AddPrice"].ToString());
			}
			model.Description=sdr["Description"].ToString();
			if(sdr["Sequence"].ToString()!="")
			{
				model.Sequence=int.Parse(sdr["Sequence"].ToString());
			}
			if(sdr["IsDefault"].ToString()!="")
			{
				// The flag may come back as an integer or as a Boolean: a stored 1 reads as "1",
				// and a Boolean true reads as "True" and is lowered to "true"; both give true. Any
				// other non-empty text, such as "0" or "False", gives false.
				if((sdr["IsDefault"].ToString()=="1")||(sdr["IsDefault"].ToString().ToLower()=="true"))
				{
					model.IsDefault=true;
				}
				else
				{
					model.IsDefault=false;
				}
			}
			if(sdr["IsEnable"].ToString()!="")
			{
				// Same rule as IsDefault: "1" or any casing of "true" gives true, other non-empty
				// text gives false, and NULL leaves the default.
				if((sdr["IsEnable"].ToString()=="1")||(sdr["IsEnable"].ToString().ToLower()=="true"))
				{
					model.IsEnable=true;
				}
				else
				{
					model.IsEnable=false;
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.ShippingInfo> GetList(string strWhere)
		{
			// Reads the rows matching strWhere, or every row when it is empty, in storage order.
			// Rows come back unsorted, so ordering by Sequence is up to the caller.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ShippingId,Name,Weight,AddWeight,Price,AddPrice,Description,Sequence,IsDefault,IsEnable ");
			strSql.Append(" FROM Js_Shipping ");
			// A null, empty or all-whitespace strWhere adds no where clause; otherwise the text is
			// appended as raw SQL after " where ", so it must already be a complete condition such
			// as IsEnable=1.
			if(strWhere!=null && strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			IList<TalleLor.Model.ShippingInfo> list=new List<TalleLor.Model.ShippingInfo>();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql.ToString()))
			{
				// Each row becomes a ShippingInfo through InitData; when nothing matches, an empty
				// list is returned rather than null.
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
