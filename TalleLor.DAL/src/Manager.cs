/*
 * Maps rows of the Js_Manager table to ManagerInfo objects and back through SqliteHelper, binding
 * every key and field value as a named parameter. Single-row reads share the selectStr column list
 * and go through InitModel, which opens a reader, keeps at most the first row and hands it to
 * InitData. The unpaged list read calls InitData once per row. The class keeps no state beyond
 * that constant query prefix, so its methods can be called in any order. Lookups that find nothing
 * return a fresh, unfilled ManagerInfo rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using TalleLor.DBUtility;//Please add references
using TalleLor.Model;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Manager
	/// </summary>
	public class Manager
	{
		#region  BasicMethod
		/// <summary>
		/// Column list shared by both GetModel overloads; these names must match the keys InitData
		/// reads, or its indexer lookups fail.
		/// </summary>
		string selectStr="SELECT  Mid,Rid,UserName,PassWord,Question,Answer,CName,Email,IsLocked,Login,LastLoginDate,LastIp,CreateDate FROM Js_Manager ";


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Mid)
		{
			// count(1) yields 0 when no row has this Mid, so any positive count means the record
			// exists.
			string sqlstr="SELECT count(1) FROM Js_Manager WHERE Mid=@Mid ";
			SQLiteParameter[] para ={
									new SQLiteParameter("@Mid",DbType.Int32,4)			};
			para[0].Value = Mid;

			return Convert.ToInt32(SqliteHelper.ExecuteScalar(sqlstr, para)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ManagerInfo model)
		{
			// Mid is not in the column list, so whatever Mid the model carries is not written by
			// this insert.
			string sqlstr="INSERT into Js_Manager(Rid,UserName,PassWord,Question,Answer,CName,Email,IsLocked,Login,LastLoginDate,LastIp,CreateDate)  values (@Rid,@UserName,@PassWord,@Question,@Answer,@CName,@Email,@IsLocked,@Login,@LastLoginDate,@LastIp,@CreateDate)";
			SQLiteParameter[] para ={
									new SQLiteParameter("@Rid",DbType.Int32,10),
										new SQLiteParameter("@UserName",DbType.String,50),
										new SQLiteParameter("@PassWord",DbType.String,50),
										new SQLiteParameter("@Question",DbType.String,50),
										new SQLiteParameter("@Answer",DbType.String,50),
										new SQLiteParameter("@CName",DbType.String,50),
										new SQLiteParameter("@Email",DbType.String,50),
										new SQLiteParameter("@IsLocked",DbType.Int32,4),
										new SQLiteParameter("@Login",DbType.Int32,4),
										new SQLiteParameter("@LastLoginDate",DbType.DateTime),
										new SQLiteParameter("@LastIp",DbType.String,50),
										new SQLiteParameter("@CreateDate",DbType.DateTime)};
			// Values are assigned by array index, so this order must follow the parameter array
			// above. A new column needs a matching entry in the SQL, in the array and here.
			para[0].Value = model.Rid;
			para[1].Value = model.UserName;
			para[2].Value = model.PassWord;
			para[3].Value = model.Question;
			para[4].Value = model.Answer;
			para[5].Value = model.CName;
			para[6].Value = model.Email;
			para[7].Value = model.IsLocked;
			para[8].Value = model.Login;
			para[9].Value = model.LastLoginDate;
			para[10].Value = model.LastIp;
			para[11].Value = model.CreateDate;

			SqliteHelper.ExecuteNonQuery(sqlstr, para);
			// The result of ExecuteNonQuery is not read; the method returns 1 in every case that
			// does not throw.
			return 1;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ManagerInfo model)
		{
			// Every column except Mid is overwritten from the model, so a caller changing one
			// field must pass a model loaded with the others, for example from GetModel. A Mid
			// with no row changes nothing.
			string sqlstr="Update Js_Manager Set Rid=@Rid,UserName=@UserName,PassWord=@PassWord,Question=@Question,Answer=@Answer,CName=@CName,Email=@Email,IsLocked=@IsLocked,Login=@Login,LastLoginDate=@LastLoginDate,LastIp=@LastIp,CreateDate=@CreateDate WHERE Mid=@Mid";
			SQLiteParameter[] para ={
									new SQLiteParameter("@Mid",DbType.Int32,4),
										new SQLiteParameter("@Rid",DbType.Int32,4),
										new SQLiteParameter("@UserName",DbType.String,50),
										new SQLiteParameter("@PassWord",DbType.String,50),
										new SQLiteParameter("@Question",DbType.String,50),
										new SQLiteParameter("@Answer",DbType.String,50),
										new SQLiteParameter("@CName",DbType.String,50),
										new SQLiteParameter("@Email",DbType.String,50),
										new SQLiteParameter("@IsLocked",DbType.Int32,4),
										new SQLiteParameter("@Login",DbType.Int32,4),
										new SQLiteParameter("@LastLoginDate",DbType.DateTime),
										new SQLiteParameter("@LastIp",DbType.String,50),
										new SQLiteParameter("@CreateDate",DbType.DateTime)};
			// Mid sits at index 0 here, so every other value is one place later than in Add.
			para[0].Value = model.Mid;
			para[1].Value = model.Rid;
			para[2].Value = model.UserName;
			para[3].Value = model.PassWord;
			para[4].Value = model.Question;
			para[5].Value = model.Answer;
			para[6].Value = model.CName;
			para[7].Value = model.Email;
			para[8].Value = model.IsLocked;
			para[9].Value = model.Login;
			para[10].Value = model.LastLoginDate;
			para[11].Value = model.LastIp;
			para[12].Value = model.CreateDate;
			SqliteHelper.ExecuteNonQuery(sqlstr.ToString(), para);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Mid)
		{
			string sqlstr="DELETE FROM Js_Manager  WHERE Mid=@Mid ";
			SQLiteParameter[] para ={
									new SQLiteParameter("@Mid",DbType.Int32,4)			};
			para[0].Value = Mid;

			// The affected-row count is not checked, so deleting a Mid that has no row passes
			// without notice.
			SqliteHelper.ExecuteNonQuery(sqlstr, para);
		}

		/// <summary>
		/// 得到一个对象实体,根据用户名
		/// </summary>
		public ManagerInfo GetModel(string userName)
		{
			// If several rows share this user name, InitModel keeps only the first one the reader
			// returns.
			string sqlstr = selectStr+"  WHERE UserName=@UserName ";
			SQLiteParameter[] para ={
									new SQLiteParameter("@UserName",DbType.String,50)			
									
			};
			para[0].Value = userName;
			return InitModel(sqlstr,para);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ManagerInfo GetModel(int Mid)
		{
			string sqlstr = selectStr+"  WHERE Mid=@Mid ";
			SQLiteParameter[] para ={
									new SQLiteParameter("@Mid",DbType.Int32,4)			
									
			};
			para[0].Value = Mid;

			return InitModel(sqlstr,para);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ManagerInfo> GetList(string strWhere)
		{
            IList<ManagerInfo> list = new List<ManagerInfo>();
			// strWhere is pasted into the SQL as written, so it must be a valid SQLite condition.
			// Empty or whitespace-only text returns every row, and null throws on Trim. No ORDER
			// BY is given, so row order is not fixed.
			string sqlstr = "SELECT Mid,Rid,UserName,PassWord,Question,Answer,CName,Email,IsLocked,Login,LastLoginDate,LastIp,CreateDate  FROM Js_Manager ";
			//执行SQL
			if(strWhere.Trim()!="")
		 		sqlstr = sqlstr +"  WHERE " + strWhere;
			SQLiteDataReader reader = SqliteHelper.ExecuteReader(sqlstr);
            try
            {
                while (reader.Read())
                {
                    list.Add(InitData(reader));
                }
            }
            finally
            {
                // Disposing in finally releases the reader even if InitData throws partway through
                // the rows.
                if (reader != null) reader.Dispose();
            }
			return list;
		}

        #endregion  BasicMethod
		#region  ExtensionMethod
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<ManagerInfo> GetList(int PageSize,int PageIndex,string strWhere)
		{
            IList<ManagerInfo> list = new List<ManagerInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT Mid,Rid,UserName,PassWord,Question,Answer,CName,Email,IsLocked,Login,LastLoginDate,LastIp,CreateDate ");
            strSql.Append(" FROM Js_Manager ");
            if (strWhere.Trim() != "")
                strSql.Append(" where " + strWhere);
            SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql.ToString());
            if (reader != null) reader.Dispose();
			return list;
		}
		#endregion  ExtensionMethod
	
		#region ***处理数据方法
		
		/// <summary>
		/// 初始化对象实体
		/// </summary>
		private ManagerInfo InitModel(string strSql,SQLiteParameter[] para)
		{
			// When no row matches, this empty instance is what callers receive, so they must
			// inspect its fields instead of comparing it with null.
			ManagerInfo model = new ManagerInfo();
			
			SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql,para);
            try
            {
                if (reader.Read())
                {
                    model = InitData(reader);
                }
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
			return model;
		}
        /// <summary>
        /// 初始化对象实体
        /// </summary>
        private ManagerInfo InitData(SQLiteDataReader sdr)
        {
            ManagerInfo model = new ManagerInfo();
            // Each value goes through ToString before parsing, so a NULL column becomes an empty
            // string and int.Parse or DateTime.Parse then throws FormatException. Mid, Rid,
            // IsLocked, Login and both date columns must therefore always hold values.
            model.Mid = int.Parse(sdr["Mid"].ToString());
            model.Rid = int.Parse(sdr["Rid"].ToString());
            model.UserName = sdr["UserName"].ToString();
            model.PassWord = sdr["PassWord"].ToString();
            model.Question = sdr["Question"].ToString();
            model.Answer = sdr["Answer"].ToString();
            model.CName = sdr["CName"].ToString();
            model.Email = sdr["Email"].ToString();
            model.IsLocked = int.Parse(sdr["IsLocked"].ToString());
            model.Login = int.Parse(sdr["Login"].ToString());
            model.LastLoginDate = DateTime.Parse(sdr["LastLoginDate"].ToString());
            model.LastIp = sdr["LastIp"].ToString();
            model.CreateDate = DateTime.Parse(sdr["CreateDate"].ToString());
            return model;
        }
		#endregion
	}
}
