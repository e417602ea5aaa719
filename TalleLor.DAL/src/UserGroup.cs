/*
 * Stores and loads member groups in the Js_UserGroup table through SqliteHelper, converting each
 * row to a UserGroupInfo. Keyed operations bind GroupId and the field values as named SQLite
 * parameters. All reads pass the open reader to InitData, which turns the byte flag columns into
 * booleans and parses the numeric columns from text. GetList takes a bare condition and adds the
 * "where" keyword itself. UpdateByDefault moves the default flag to one group with two statements
 * run in a fixed order.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using TalleLor.Model;
using TalleLor.DBUtility; 
namespace TalleLor.DAL
{
	/// <summary>
	/// UserGroup数据访问类
	/// </summary>
	public class UserGroup
	{
		#region  基本操作
	
		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="GroupId">标识</param>
		/// <returns></returns>
		public bool Exists(int GroupId)
		{
			// Any count above zero gives true; the scalar goes through Convert.ToInt32 before the
			// comparison.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_UserGroup");
			strSql.Append(" where GroupId=@GroupId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@GroupId", DbType.Int32,4)};
			parameters[0].Value = GroupId;

			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="model">UserGroupInfo</param>
		public int Add(TalleLor.Model.UserGroupInfo model)
		{
			// GroupId is left out of the insert, so the table supplies it, and the returned int is
			// whatever SqliteHelper.ExecuteNonQuery reports. IsDefault is written as given, so
			// adding a default group does not clear the flag on the others; UpdateByDefault is
			// what does that.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_UserGroup(");
			strSql.Append("Name,Discount,MoneyByIntegral,AutoUpdate,Integral,Volume,Turnover,IsDefault,Users,Remarks)");
			strSql.Append(" values (");
			strSql.Append("@Name,@Discount,@MoneyByIntegral,@AutoUpdate,@Integral,@Volume,@Turnover,@IsDefault,@Users,@Remarks)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Discount", DbType.Decimal,9),
					new SQLiteParameter("@MoneyByIntegral", DbType.Int32,4),
					new SQLiteParameter("@AutoUpdate", DbType.Byte,1),
					new SQLiteParameter("@Integral", DbType.Int32,4),
					new SQLiteParameter("@Volume", DbType.Int32,4),
					new SQLiteParameter("@Turnover", DbType.Int32,4),
					new SQLiteParameter("@IsDefault", DbType.Byte,1),
					new SQLiteParameter("@Users", DbType.Int32,4),
					new SQLiteParameter("@Remarks", DbType.String,500)};
			// Each index must match the position in the parameters array; AutoUpdate and IsDefault
			// go into Byte-typed parameters and are read back through Convert.ToBoolean.
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Discount;
			parameters[2].Value = model.MoneyByIntegral;
			parameters[3].Value = model.AutoUpdate;
			parameters[4].Value = model.Integral;
			parameters[5].Value = model.Volume;
			parameters[6].Value = model.Turnover;
			parameters[7].Value = model.IsDefault;
			parameters[8].Value = model.Users;
			parameters[9].Value = model.Remarks;
            return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
        }

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="model">UserGroupInfo</param>
		public void Update(TalleLor.Model.UserGroupInfo model)
		{
			// All ten non-key columns are overwritten from the model, IsDefault included, so an
			// update can leave several groups or none marked default.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_UserGroup set ");
			strSql.Append("Name=@Name,");
			strSql.Append("Discount=@Discount,");
			strSql.Append("MoneyByIntegral=@MoneyByIntegral,");
			strSql.Append("AutoUpdate=@AutoUpdate,");
			strSql.Append("Integral=@Integral,");
			strSql.Append("Volume=@Volume,");
			strSql.Append("Turnover=@Turnover,");
			strSql.Append("IsDefault=@IsDefault,");
			strSql.Append("Users=@Users,");
			strSql.Append("Remarks=@Remarks");
			strSql.Append(" where GroupId=@GroupId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@GroupId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Discount", DbType.Decimal,9),
					new SQLiteParameter("@MoneyByIntegral", DbType.Int32,4),
					new SQLiteParameter("@AutoUpdate", DbType.Byte,1),
					new SQLiteParameter("@Integral", DbType.Int32,4),
					new SQLiteParameter("@Volume", DbType.Int32,4),
					new SQLiteParameter("@Turnover", DbType.Int32,4),
					new SQLiteParameter("@IsDefault", DbType.Byte,1),
					new SQLiteParameter("@Users", DbType.Int32,4),
					new SQLiteParameter("@Remarks", DbType.String,500)};
			// @GroupId is first in the array but last in the SQL; binding is by name, so only the
			// index used here must match the array.
			parameters[0].Value = model.GroupId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Discount;
			parameters[3].Value = model.MoneyByIntegral;
			parameters[4].Value = model.AutoUpdate;
			parameters[5].Value = model.Integral;
			parameters[6].Value = model.Volume;
			parameters[7].Value = model.Turnover;
			parameters[8].Value = model.IsDefault;
			parameters[9].Value = model.Users;
			parameters[10].Value = model.Remarks;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(int GroupId)
		{
			
			// If the deleted group was the default, no group stays marked default, because nothing
			// here moves the flag.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_UserGroup ");
			strSql.Append(" where GroupId=@GroupId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@GroupId", DbType.Int32,4)			};
			parameters[0].Value = GroupId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.UserGroupInfo GetModel(int GroupId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  GroupId,Name,Discount,MoneyByIntegral,AutoUpdate,Integral,Volume,Turnover,IsDefault,Users,Remarks from Js_UserGroup ");
			strSql.Append(" where GroupId=@GroupId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@GroupId", DbType.Int32,4)			};
            parameters[0].Value = GroupId;

			// Created before the query, so a GroupId with no row yields a fresh UserGroupInfo
			// rather than null.
			TalleLor.Model.UserGroupInfo model=new TalleLor.Model.UserGroupInfo();

			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first matching row is mapped, and the using block disposes the reader
				// either way.
				if(sdr.Read())
				{
					model = InitData(sdr);
				}
			}

			return model;
		}
        /// <summary>
        /// Maps the reader's current row. Numeric columns go through ToString and then Parse, so a
        /// NULL value, which gives an empty string, throws a FormatException. Every column read
        /// here must be in the caller's select list.
        /// </summary>
        private TalleLor.Model.UserGroupInfo InitData(SQLiteDataReader sdr)
        {
            TalleLor.Model.UserGroupInfo model = new TalleLor.Model.UserGroupInfo();
            model.GroupId = int.Parse(sdr["GroupId"].ToString());

            model.Name = sdr["Name"].ToString();

            // Discount takes a round trip through text, so both ToString and decimal.Parse use the
            // current culture.
            model.Discount = decimal.Parse(sdr["Discount"].ToString());

            model.MoneyByIntegral = int.Parse(sdr["MoneyByIntegral"].ToString());

            // Convert.ToBoolean treats any nonzero stored value as true and 0 as false.
            model.AutoUpdate = System.Convert.ToBoolean(sdr["AutoUpdate"]);

            model.Integral = int.Parse(sdr["Integral"].ToString());

            model.Volume = int.Parse(sdr["Volume"].ToString());

            model.Turnover = int.Parse(sdr["Turnover"].ToString());

            model.IsDefault = System.Convert.ToBoolean(sdr["IsDefault"]);

            model.Users = int.Parse(sdr["Users"].ToString());

            model.Remarks = sdr["Remarks"].ToString();
            return model;
        }
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TalleLor.Model.UserGroupInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select GroupId,Name,Discount,MoneyByIntegral,AutoUpdate,Integral,Volume,Turnover,IsDefault,Users,Remarks ");
			strSql.Append(" FROM Js_UserGroup ");
			// A null, empty or whitespace-only condition is skipped and all groups are returned.
			// Otherwise " where " is added here, unlike Help.GetList(string), so callers pass only
			// the condition, such as "IsDefault=1".
			if (strWhere != null && strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}

            IList<TalleLor.Model.UserGroupInfo> modelList = new List<TalleLor.Model.UserGroupInfo>();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    modelList.Add(InitData(sdr));
                }
            }

			return modelList;
		}


	    /// <summary>
	    /// Makes groupId the only default group. The flag is cleared on every group first and then
	    /// set on the target; in the other order the clear would also reset the new default. If
	    /// groupId matches no row, the method ends with no default group at all.
	    /// </summary>
	    public void UpdateByDefault(int groupId)
        {
            string sql = "Update Js_UserGroup set IsDefault = 0 Where IsDefault = 1";
            SqliteHelper.ExecuteNonQuery(sql);
            // groupId is an int, so this always reads "Where GroupId = " followed by a number,
            // e.g. 3.
            sql = "Update Js_UserGroup set IsDefault = 1 Where GroupId = " + groupId;
            SqliteHelper.ExecuteNonQuery(sql);
	    }

		#endregion  基本操作
       
	}
}
