/*
 * Reads and writes rows of the Js_UserAddress SQLite table and converts each row to and from a
 * UserAddressInfo. Add, Update and Delete build parameterised SQL text and pass it to
 * SqliteHelper.ExecuteNonQuery. GetModel and GetList run SqliteHelper.ExecuteReader and send each
 * row through the shared InitData mapper. GetListByUserId narrows GetList with a where clause
 * built from the user id. The class holds no state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;
using TalleLor.DBUtility;//Please add references
using System.Linq;
using TalleLor.Model;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:UserAddress
	/// </summary>
	public class UserAddress
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int  Add(UserAddressInfo model)
		{
			// AddressId is not in the column list, so the table supplies it. The ten placeholders
			// must match the ten columns in the same order.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_UserAddress(");
			strSql.Append("UserId,Name,Email,AreaId,Address,PostCode,Phone,Moblie,BestTime,IsDefault)");
			strSql.Append(" values (");
			strSql.Append("@UserId,@Name,@Email,@AreaId,@Address,@PostCode,@Phone,@Moblie,@BestTime,@IsDefault)");
			// Values are set by array index below, so the order of this array must match those
			// assignments.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@UserId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,200),
					new SQLiteParameter("@Email", DbType.String,100),
					new SQLiteParameter("@AreaId", DbType.String,50),
					new SQLiteParameter("@Address", DbType.String,1000),
					new SQLiteParameter("@PostCode", DbType.String,100),
					new SQLiteParameter("@Phone", DbType.String,100),
					new SQLiteParameter("@Moblie", DbType.String,100),
					new SQLiteParameter("@BestTime", DbType.String,200),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Email;
			parameters[3].Value = model.AreaId;
			parameters[4].Value = model.Address;
			parameters[5].Value = model.PostCode;
			parameters[6].Value = model.Phone;
			parameters[7].Value = model.Moblie;
			parameters[8].Value = model.BestTime;
			parameters[9].Value = model.IsDefault;

			// Returns whatever SqliteHelper.ExecuteNonQuery reports for the insert. The new
			// AddressId is not read back here.
			return SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);

		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(UserAddressInfo model)
		{
			// Every column except AddressId is overwritten from the model, so the caller must fill
			// the whole model (for example, one loaded through GetModel), not just the changed
			// fields.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_UserAddress set ");
			strSql.Append("UserId=@UserId,");
			strSql.Append("Name=@Name,");
			strSql.Append("Email=@Email,");
			strSql.Append("AreaId=@AreaId,");
			strSql.Append("Address=@Address,");
			strSql.Append("PostCode=@PostCode,");
			strSql.Append("Phone=@Phone,");
			strSql.Append("Moblie=@Moblie,");
			strSql.Append("BestTime=@BestTime,");
			strSql.Append("IsDefault=@IsDefault");
			// Only the row whose key equals model.AddressId is changed. If no row matches, nothing
			// is updated and this method does not report it.
			strSql.Append(" where AddressId=@AddressId ");
			// @AddressId comes first here, so each later value index is one higher than in Add.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AddressId", DbType.Int32,4),
					new SQLiteParameter("@UserId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,200),
					new SQLiteParameter("@Email", DbType.String,100),
					new SQLiteParameter("@AreaId", DbType.String,50),
					new SQLiteParameter("@Address", DbType.String,1000),
					new SQLiteParameter("@PostCode", DbType.String,100),
					new SQLiteParameter("@Phone", DbType.String,100),
					new SQLiteParameter("@Moblie", DbType.String,100),
					new SQLiteParameter("@BestTime", DbType.String,200),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1)};
			parameters[0].Value = model.AddressId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.Email;
			parameters[4].Value = model.AreaId;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.PostCode;
			parameters[7].Value = model.Phone;
			parameters[8].Value = model.Moblie;
			parameters[9].Value = model.BestTime;
			parameters[10].Value = model.IsDefault;

			// The helper's return value is discarded, so callers cannot tell from this method
			// whether a row matched.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int AddressId)
		{
			
			// Removes at most the single row keyed by AddressId. An unknown id changes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_UserAddress ");
			strSql.Append(" where AddressId=@AddressId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AddressId", DbType.Int32,4)			};
			parameters[0].Value = AddressId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public UserAddressInfo GetModel(int AddressId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  AddressId,UserId,Name,Email,AreaId,Address,PostCode,Phone,Moblie,BestTime,IsDefault from Js_UserAddress ");
			strSql.Append(" where AddressId=@AddressId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@AddressId", DbType.Int32,4)			};
			parameters[0].Value = AddressId;

			// The method starts from an empty model, so a missing id returns a UserAddressInfo
			// with default field values instead of null. Callers must check a field rather than
			// test for null.
			UserAddressInfo model=new UserAddressInfo();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first row is read, because AddressId is expected to select one row.
				if (sdr.Read())
				{
					model=InitData(sdr);
				}
			}
			return model;
		}

        /// <summary>
        /// Maps the reader's current row by column name, so the SELECT lists in GetModel and
        /// GetList must include all eleven columns.
        /// </summary>
        private UserAddressInfo InitData(SQLiteDataReader sdr)
        {
            var model = new UserAddressInfo();
            // A NULL column becomes an empty string through ToString, so the integer columns are
            // parsed only when a value is present. A non-numeric value would make int.Parse throw.
            if (sdr["AddressId"].ToString() != "")
            {
                model.AddressId = int.Parse(sdr["AddressId"].ToString());
            }
            if (sdr["UserId"].ToString() != "")
            {
                model.UserId = int.Parse(sdr["UserId"].ToString());
            }
            // Text columns are copied as strings, and NULL becomes an empty string rather than
            // null.
            model.Name = sdr["Name"].ToString();
            model.Email = sdr["Email"].ToString();
            model.AreaId = sdr["AreaId"].ToString();
            model.Address = sdr["Address"].ToString();
            model.PostCode = sdr["PostCode"].ToString();
            model.Phone = sdr["Phone"].ToString();
            model.Moblie = sdr["Moblie"].ToString();
            model.BestTime = sdr["BestTime"].ToString();
            // The flag may come back as 1 or as a boolean, so "1" or "true" in any letter case
            // means true. For example, 0 or "False" gives false, and NULL leaves the model's
            // default.
            if (sdr["IsDefault"].ToString() != "")
            {
                if ((sdr["IsDefault"].ToString() == "1") || (sdr["IsDefault"].ToString().ToLower() == "true"))
                {
                    model.IsDefault = true;
                }
                else
                {
                    model.IsDefault = false;
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<UserAddressInfo> GetList(string strWhere)
        {
            var strSql = new StringBuilder();
            strSql.Append("select AddressId,UserId,Name,Email,AreaId,Address,PostCode,Phone,Moblie,BestTime,IsDefault ");
            strSql.Append(" FROM Js_UserAddress ");
            // strWhere is appended right after the FROM clause, so it must include its own keyword
            // and leading space, such as " where userid=3". A null argument throws on Trim, and a
            // blank one returns every row.
            if (strWhere.Trim() != "")
                strSql.Append(strWhere);
            var list = new List<UserAddressInfo>();
            using (var reader = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                // Each row becomes a new model through InitData, in the order the reader returns
                // them. No matches gives an empty list.
                while (reader.Read())
                {
                    list.Add(InitData(reader));
                }
            }
            return list;
        }

        /// <summary>
        ///  获取用户地址
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <returns></returns>
        public IList<UserAddressInfo> GetListByUserId(int userId)
        {
            // The integer is joined into the clause, so userId 7 runs "... FROM Js_UserAddress
            // where userid=7" and returns all of that user's addresses.
            return GetList(" where userid=" + userId);
        }
		
		#endregion  BasicMethod
	}
}
