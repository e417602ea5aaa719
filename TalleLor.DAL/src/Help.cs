/*
 * Reads and writes rows of the Js_Help table through SqliteHelper, mapping each row to a HelpInfo.
 * The single-row methods bind Hid and the field values as named SQLite parameters. The list
 * overloads all funnel into one query builder that appends a filter fragment. Every read path
 * hands the open reader to InitData, so a new column must be added to each select list and to
 * InitData together. The paged list also reports the total match count through its ref argument.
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
	/// Help数据访问类
	/// </summary>
	public class Help
	{
		#region  基本操作
	
		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="Hid">标识</param>
		/// <returns></returns>
		public bool Exists(int Hid)
		{
			// count(1) counts the rows with this Hid, and any count above zero gives true, so a
			// missing row returns false rather than throwing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT count(1) FROM Js_Help");
			strSql.Append(" where Hid=@Hid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Hid", DbType.Int32,4)};
			parameters[0].Value = Hid;

			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="model">HelpInfo</param>
		public int Add(TalleLor.Model.HelpInfo model)
		{
			// Hid is not in the column list, so its value comes from the table itself; the method
			// returns whatever SqliteHelper.ExecuteNonQuery reports, not the new Hid.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Help(");
			strSql.Append("Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content)");
			strSql.Append(" values (");
            strSql.Append("@Cid,@Title,@KeyWords,@Description,@Sequence,@Location,@JoinDate,@Content)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4),
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@KeyWords", DbType.String,100),
					new SQLiteParameter("@Description", DbType.String,1000),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime),
					new SQLiteParameter("@Content", DbType.String)};
			// Each index must follow the order of the parameters array above; swapping two lines
			// would bind a value to the wrong named placeholder.
			parameters[0].Value = model.Cid;
			parameters[1].Value = model.Title;
			parameters[2].Value = model.KeyWords;
			parameters[3].Value = model.Description;
			parameters[4].Value = model.Sequence;
			parameters[5].Value = model.Location;
			parameters[6].Value = model.JoinDate;
			parameters[7].Value = model.Content;

		    return SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="model">HelpInfo</param>
		public void Update(TalleLor.Model.HelpInfo model)
		{
			// Every column except the key is overwritten, so fields left unset on the model blank
			// those columns; the row to change is picked only by model.Hid.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Help set ");
			strSql.Append("Cid=@Cid,");
			strSql.Append("Title=@Title,");
			strSql.Append("KeyWords=@KeyWords,");
			strSql.Append("Description=@Description,");
			strSql.Append("Sequence=@Sequence,");
			strSql.Append("Location=@Location,");
			strSql.Append("JoinDate=@JoinDate,");
			strSql.Append("Content=@Content");
			strSql.Append(" where Hid=@Hid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Hid", DbType.Int32,4),
					new SQLiteParameter("@Cid", DbType.Int32,4),
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@KeyWords", DbType.String,100),
					new SQLiteParameter("@Description", DbType.String,1000),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime),
					new SQLiteParameter("@Content", DbType.String)};
			// @Hid sits first in the array but last in the SQL; placeholders are matched by name,
			// so only the array index used here has to line up.
			parameters[0].Value = model.Hid;
			parameters[1].Value = model.Cid;
			parameters[2].Value = model.Title;
			parameters[3].Value = model.KeyWords;
			parameters[4].Value = model.Description;
			parameters[5].Value = model.Sequence;
			parameters[6].Value = model.Location;
			parameters[7].Value = model.JoinDate;
			parameters[8].Value = model.Content;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(int Hid)
		{
			
			// A Hid with no row simply deletes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from");
            strSql.Append(" Js_Help ");
			strSql.Append(" where Hid=@Hid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Hid", DbType.Int32,4)			};
			parameters[0].Value = Hid;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.HelpInfo GetModel(int Hid)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  Hid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content from Js_Help ");
			strSql.Append(" where Hid=@Hid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Hid", DbType.Int32,4)			};
			parameters[0].Value = Hid;

			// The model is created before the query, so a Hid with no row returns a fresh HelpInfo
			// and callers never get null here.
			TalleLor.Model.HelpInfo model=new TalleLor.Model.HelpInfo();


			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first matching row is mapped, and the using block disposes the reader
				// even if InitData throws.
				if(sdr.Read())
				{
                    model = InitData(sdr);
				}
			}

			return model;
		}
        /// <summary>
        /// Builds a HelpInfo from the reader's current row. Numeric and date columns are parsed
        /// from their ToString text, and DBNull gives an empty string, so a NULL in such a column
        /// makes int.Parse or DateTime.Parse throw a FormatException.
        /// </summary>
        private TalleLor.Model.HelpInfo InitData(SQLiteDataReader sdr)
        {
            TalleLor.Model.HelpInfo model = new TalleLor.Model.HelpInfo();
            model.Hid = int.Parse(sdr["Hid"].ToString());
            model.Cid = int.Parse(sdr["Cid"].ToString());
            model.Title = sdr["Title"].ToString();
            model.KeyWords = sdr["KeyWords"].ToString();
            model.Description = sdr["Description"].ToString();
            model.Sequence = int.Parse(sdr["Sequence"].ToString());
            model.Location = int.Parse(sdr["Location"].ToString());
            // DateTime.Parse uses the current culture, so the stored text must be in a form that
            // culture accepts.
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            model.Content = sdr["Content"].ToString();
            return model;
        }
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TalleLor.Model.HelpInfo> GetList()
		{
		    // An empty fragment means no filter, so every row of Js_Help is returned, in no set
		    // order.
		    return GetList("");
		}

        public IList<TalleLor.Model.HelpInfo> GetList(int categoryId)
        {
            // The category id is an int, so the fragment is always a plain number comparison; 5
            // gives " where cid=5".
            return GetList(" where cid=" + categoryId);
        }

        /// <summary>
        /// The argument is appended as is after the FROM clause, so it must bring its own "where"
        /// keyword; an empty string adds nothing.
        /// </summary>
        public IList<TalleLor.Model.HelpInfo> GetList(string sql)
        {
            string strSql = "select Hid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content ";
            strSql += " FROM Js_Help ";

            if (sql != "")
            {
                strSql += sql;
            }

            IList<TalleLor.Model.HelpInfo> modelList = new List<TalleLor.Model.HelpInfo>();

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
        /// Returns one page of rows whose title contains key and, when cid is positive, whose Cid
        /// equals it, and writes the total number of matches into record. The "where 1=1" base lets
        /// each optional condition start with " and".
        /// </summary>
        public IList<TalleLor.Model.HelpInfo> GetList(string key, int cid, int pageSize, int currentPage, ref int record)
        {
            string strSql = "select Hid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content ";
            strSql += " FROM Js_Help where 1=1 ";

            string strTemp = "";
            if (key != "") { strTemp = strTemp + " and title like @Key"; }
            if (cid > 0) { strTemp = strTemp + " and cid=" + cid; }
            // The count uses the same strTemp filter as the page query, so record covers every
            // page of this result; the @Key value wraps key in % so LIKE matches it anywhere in
            // the title.
            record = Convert.ToInt32(TalleLor.DBUtility.SqliteHelper.ExecuteScalar("Select count(hid) From Js_Help Where 1=1 " + strTemp, new SQLiteParameter[] { new SQLiteParameter("@Key", "%" + key + "%") }));


            IList<TalleLor.Model.HelpInfo> modelList = new List<TalleLor.Model.HelpInfo>();

            // currentPage is zero-based, since the offset is pageSize*currentPage: pageSize 10 and
            // currentPage 2 give "limit 20,10", rows 21 to 30. Ordering by Hid after Sequence
            // keeps pages stable when Sequence values tie.
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql + strTemp + " Order by Sequence desc,Hid desc limit " + pageSize * (currentPage) + "," + pageSize, new SQLiteParameter[] { new SQLiteParameter("@Key", "%" + key + "%") }))
            {
                while (sdr.Read())
                {
                    modelList.Add(InitData(sdr));
                }
            }

            return modelList;
        }
		#endregion  基本操作
       
	}
}
