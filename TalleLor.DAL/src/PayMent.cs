/*
 * Stores and loads Js_PayMent rows, converting them to and from PayMentInfo objects through
 * SqliteHelper. Add, Update and Delete build parameterized statements from the model. Every read
 * path, whether by id, by gateway text or by filter, sends rows through the private InitData, so
 * column conversion lives in one place. Exists answers a count query without loading a row. The
 * class keeps no fields, so its methods may be called in any order.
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
	/// Js_PayMent数据访问类
	/// </summary>
	public class PayMent
	{
		/// <summary>
		/// Counts rows with this id and reports whether there is at least one; Convert.ToInt64
		/// accepts the boxed count whatever integer type the provider returns it as.
		/// </summary>
		public bool Exists(int PayMentid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_PayMent");
			strSql.Append(" where PayMentid=@PayMentid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PayMentid", DbType.Int32,4)			};
			parameters[0].Value = PayMentid;

			return Convert.ToInt64(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.PayMentInfo model)
		{
			// PayMentid is not inserted and the new id is not read back, so model.PayMentid is
			// ignored here; the return value comes straight from SqliteHelper.ExecuteNonQuery.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_PayMent(");
			strSql.Append("Name,Email,Account,Keys,SecondKeys,Password,Partner,Description,Gateway,Sequence,Charge,IsPercent,IsDefault,IsEnable)");
			strSql.Append(" values (");
			strSql.Append("@Name,@Email,@Account,@Keys,@SecondKeys,@Password,@Partner,@Description,@Gateway,@Sequence,@Charge,@IsPercent,@IsDefault,@IsEnable)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Email", DbType.String,255),
					new SQLiteParameter("@Account", DbType.String,300),
					new SQLiteParameter("@Keys", DbType.String,4000),
					new SQLiteParameter("@SecondKeys", DbType.String,4000),
					new SQLiteParameter("@Password", DbType.String,4000),
					new SQLiteParameter("@Partner", DbType.String,300),
					new SQLiteParameter("@Description", DbType.String),
					new SQLiteParameter("@Gateway", DbType.String,200),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Charge", DbType.Decimal),
					new SQLiteParameter("@IsPercent", DbType.Boolean,1),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1),
					new SQLiteParameter("@IsEnable", DbType.Boolean,1)};
			// Index n must line up with the n-th parameter above; adding a column means extending
			// the SQL text, the array and this list together.
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Email;
			parameters[2].Value = model.Account;
			parameters[3].Value = model.Keys;
			parameters[4].Value = model.SecondKeys;
			parameters[5].Value = model.Password;
			parameters[6].Value = model.Partner;
			parameters[7].Value = model.Description;
			parameters[8].Value = model.Gateway;
			parameters[9].Value = model.Sequence;
			parameters[10].Value = model.Charge;
			parameters[11].Value = model.IsPercent;
			parameters[12].Value = model.IsDefault;
			parameters[13].Value = model.IsEnable;

			return  SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.PayMentInfo model)
		{
			// Every column, including Keys, SecondKeys and Password, is overwritten from model, so
			// a partial change needs a model first loaded with GetModel, or untouched columns get
			// the model's defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_PayMent set ");
			strSql.Append("Name=@Name,");
			strSql.Append("Email=@Email,");
			strSql.Append("Account=@Account,");
			strSql.Append("Keys=@Keys,");
			strSql.Append("SecondKeys=@SecondKeys,");
			strSql.Append("Password=@Password,");
			strSql.Append("Partner=@Partner,");
			strSql.Append("Description=@Description,");
			strSql.Append("Gateway=@Gateway,");
			strSql.Append("Sequence=@Sequence,");
			strSql.Append("Charge=@Charge,");
			strSql.Append("IsPercent=@IsPercent,");
			strSql.Append("IsDefault=@IsDefault,");
			strSql.Append("IsEnable=@IsEnable");
			strSql.Append(" where PayMentid=@PayMentid ");
			// @PayMentid leads the array but closes the SQL; parameters bind by name, so the shift
			// only affects the indexes below, e.g. Name is parameters[1] here but parameters[0] in
			// Add.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PayMentid", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Email", DbType.String,255),
					new SQLiteParameter("@Account", DbType.String,300),
					new SQLiteParameter("@Keys", DbType.String,4000),
					new SQLiteParameter("@SecondKeys", DbType.String,4000),
					new SQLiteParameter("@Password", DbType.String,4000),
					new SQLiteParameter("@Partner", DbType.String,300),
					new SQLiteParameter("@Description", DbType.String),
					new SQLiteParameter("@Gateway", DbType.String,200),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Charge", DbType.Decimal),
					new SQLiteParameter("@IsPercent", DbType.Boolean,1),
					new SQLiteParameter("@IsDefault", DbType.Boolean,1),
					new SQLiteParameter("@IsEnable", DbType.Boolean,1)};
			parameters[0].Value = model.PayMentid;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Email;
			parameters[3].Value = model.Account;
			parameters[4].Value = model.Keys;
			parameters[5].Value = model.SecondKeys;
			parameters[6].Value = model.Password;
			parameters[7].Value = model.Partner;
			parameters[8].Value = model.Description;
			parameters[9].Value = model.Gateway;
			parameters[10].Value = model.Sequence;
			parameters[11].Value = model.Charge;
			parameters[12].Value = model.IsPercent;
			parameters[13].Value = model.IsDefault;
			parameters[14].Value = model.IsEnable;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int PayMentid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_PayMent ");
			strSql.Append(" where PayMentid=@PayMentid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PayMentid", DbType.Int32,4)			};
			parameters[0].Value = PayMentid;

			// An id that matches no row deletes nothing and raises no error from this method.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.PayMentInfo GetModel(int PayMentid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  PayMentid,Name,Email,Account,Keys,SecondKeys,Password,Partner,Description,Gateway,Sequence,Charge,IsPercent,IsDefault,IsEnable from Js_PayMent ");
			strSql.Append(" where PayMentid=@PayMentid");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PayMentid", DbType.Int32,4)			};
			parameters[0].Value = PayMentid;

			// With no matching row this blank PayMentInfo, holding default values, is returned
			// instead of null; callers must tell it apart by its fields.
			TalleLor.Model.PayMentInfo model=new TalleLor.Model.PayMentInfo();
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
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.PayMentInfo GetModel(string gateway)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  PayMentid,Name,Email,Account,Keys,SecondKeys,Password,Partner,Description,Gateway,Sequence,Charge,IsPercent,IsDefault,IsEnable from Js_PayMent ");
			// If several rows share this gateway, only the first one the reader yields is used,
			// and with no order by clause which one that is is not fixed.
			strSql.Append(" where Gateway=@Gateway ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Gateway", DbType.String)			};
			parameters[0].Value = gateway;

			TalleLor.Model.PayMentInfo model=new TalleLor.Model.PayMentInfo();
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
		/// Converts the reader's current row by column name, so each caller's select must list all
		/// fifteen columns. Text columns are copied with NULL becoming an empty string; numeric and
		/// boolean columns are set only when non-empty, so NULLs keep the model's defaults.
		/// </summary>
		private TalleLor.Model.PayMentInfo InitData(SQLiteDataReader sdr)
		{
            TalleLor.Model.PayMentInfo model=new TalleLor.Model.PayMentInfo();
            if(sdr["PayMentid"].ToString()!="")
			{
				model.PayMentid=int.Parse(sdr["PayMentid"].ToString());
			}
			model.Name=sdr["Name"].ToString();
			model.Email=sdr["Email"].ToString();
			model.Account=sdr["Account"].ToString();
			model.Keys=sdr["Keys"].ToString();
			model.SecondKeys=sdr["SecondKeys"].ToString();
			model.Password=sdr["Password"].ToString();
			model.Partner=sdr["Partner"].ToString();
			model.Description=sdr["Description"].ToString();
			model.Gateway=sdr["Gateway"].ToString();
			if(sdr["Sequence"].ToString()!="")
			{
				model.Sequence=int.Parse(sdr["Sequence"].ToString());
			}
			if(sdr["Charge"].ToString()!="")
			{
				// Charge is parsed from its text form, e.g. a stored 2.5 reads back as 2.5; text
				// that is not a number makes decimal.Parse throw and aborts the whole read.
				model.Charge=decimal.Parse(sdr["Charge"].ToString());
			}
			if(sdr["IsPercent"].ToString()!="")
			{
				// 1 or true in any letter case sets the flag; other non-empty text, such as 0 or
				// False, clears it. IsDefault and IsEnable below follow the same rule.
				if((sdr["IsPercent"].ToString()=="1")||(sdr["IsPercent"].ToString().ToLower()=="true"))
				{
				model.IsPercent=true;
				}
				else
				{
					model.IsPercent=false;
				}
			}
			if(sdr["IsDefault"].ToString()!="")
			{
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
		public IList<TalleLor.Model.PayMentInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select PayMentid,Name,Email,Account,Keys,SecondKeys,Password,Partner,Description,Gateway,Sequence,Charge,IsPercent,IsDefault,IsEnable ");
			strSql.Append(" FROM Js_PayMent ");
			// A null or blank strWhere skips the filter; otherwise the text is appended as is and
			// must be a valid condition on Js_PayMent columns.
			if (strWhere != null && strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			// Higher Sequence comes first and ties go to the larger id: rows (Sequence 5, id 3),
			// (5, 7) and (2, 9) come back as ids 7, 3, 9.
			strSql.Append(" Order by Sequence desc,PayMentid desc");
			IList<TalleLor.Model.PayMentInfo> list = new List<TalleLor.Model.PayMentInfo>();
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
