/*
 * Stores and loads rows of the Js_Link table as LinkInfo objects through SqliteHelper, and
 * reorders links by swapping their sequence values. Exists, Add, Update, Delete and GetModel each
 * run one parameterized statement keyed on Lid, while GetModel, GetList and Switch share InitData
 * to map rows. GetList orders by sequence descending, so a larger sequence places a link nearer
 * the top. Switch builds on GetModel and Update: it finds the neighbouring link by sequence and
 * writes both rows back with exchanged values.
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
	/// 数据访问类:Link
	/// </summary>
	public class Link
	{

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Lid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_Link");
			strSql.Append(" where Lid=@Lid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lid", DbType.Int32,4)			};
			parameters[0].Value = Lid;

			// count(1) gives the number of matching rows; any count above zero, duplicates
			// included, counts as present.
			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.LinkInfo model)
		{
			// Lid is not in the column list, so model.Lid plays no part in an insert.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Link(");
			strSql.Append("Name,Title,Type,URL,sequence,location,JoinDate)");
			strSql.Append(" values (");
			strSql.Append("@Name,@Title,@Type,@URL,@sequence,@location,@JoinDate)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Title", DbType.String,50),
					new SQLiteParameter("@Type", DbType.Int32,4),
					new SQLiteParameter("@URL", DbType.String,100),
					new SQLiteParameter("@sequence", DbType.Int32,4),
					new SQLiteParameter("@location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Title;
			parameters[2].Value = model.Type;
			parameters[3].Value = model.URL;
			parameters[4].Value = model.sequence;
			parameters[5].Value = model.location;
			parameters[6].Value = model.JoinDate;

			// Passes back whatever SqliteHelper.ExecuteNonQuery returns for the insert.
			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.LinkInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Link set ");
			strSql.Append("Name=@Name,");
			strSql.Append("Title=@Title,");
			strSql.Append("Type=@Type,");
			strSql.Append("URL=@URL,");
			strSql.Append("sequence=@sequence,");
			strSql.Append("location=@location,");
			strSql.Append("JoinDate=@JoinDate");
			strSql.Append(" where Lid=@Lid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lid", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Title", DbType.String,50),
					new SQLiteParameter("@Type", DbType.Int32,4),
					new SQLiteParameter("@URL", DbType.String,100),
					new SQLiteParameter("@sequence", DbType.Int32,4),
					new SQLiteParameter("@location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			// Every column including JoinDate is rewritten from the model, so Switch can change
			// only the sequence because it passes complete objects loaded by GetModel or InitData.
			parameters[0].Value = model.Lid;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Title;
			parameters[3].Value = model.Type;
			parameters[4].Value = model.URL;
			parameters[5].Value = model.sequence;
			parameters[6].Value = model.location;
			parameters[7].Value = model.JoinDate;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Lid)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Link ");
			strSql.Append(" where Lid=@Lid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lid", DbType.Int32,4)			};
			parameters[0].Value = Lid;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.LinkInfo GetModel(int Lid)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  Lid,Name,Title,Type,URL,sequence,location,JoinDate from Js_Link ");
			strSql.Append(" where Lid=@Lid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lid", DbType.Int32,4)			};
			parameters[0].Value = Lid;

			// Returned only when no row has this Lid, so a missing link comes back as a default
			// LinkInfo rather than null.
			TalleLor.Model.LinkInfo model=new TalleLor.Model.LinkInfo();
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
        /// Maps the current reader row by column name; each numeric column and JoinDate is parsed
        /// from its string form, so a NULL there, which becomes an empty string, makes Parse throw
        /// a FormatException.
        /// </summary>
        private LinkInfo InitData(SQLiteDataReader sdr)
        {
            LinkInfo model = new LinkInfo();
            model.Lid = Int32.Parse(sdr["Lid"].ToString());
            model.Name = sdr["Name"].ToString();
            model.Title = sdr["Title"].ToString();
            model.Type = Int32.Parse(sdr["Type"].ToString());
            model.URL = sdr["URL"].ToString();
            model.sequence = Int32.Parse(sdr["sequence"].ToString());
            model.location = Int32.Parse(sdr["location"].ToString());
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.LinkInfo> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append("Lid,Name,Title,Type,URL,sequence,location,JoinDate ");
			// Highest sequence first; links with equal sequence are ordered by larger Lid first.
			strSql.Append(" FROM Js_Link Order by Sequence Desc,lid desc");
			IList<TalleLor.Model.LinkInfo> list = new List<TalleLor.Model.LinkInfo>();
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
        /// 上移下移
        /// </summary>
        /// <param name="id">数据ID</param>
        /// <param name="type">类型</param>
        public void Switch(int id,string type)
        {
            // Loads the link being moved; its sequence is the pivot for finding the neighbour.
            TalleLor.Model.LinkInfo model = GetModel(id);
            string strSql = "";
            // The comparison ignores case, and any value other than "up" is treated as a move
            // down.
            if (type.ToLower()=="up")
            {
             // "Up" picks the link with the smallest sequence greater than this one, which is the
             // entry just above it in GetList's descending order; e.g. with sequences 3, 5 and 8,
             // moving the 5 picks the 8.
             strSql="select  Lid,Name,Title,Type,URL,sequence,location,JoinDate from Js_Link "+
                            "  Where Sequence>" + model.sequence +
                            " Order by Sequence asc limit 1";
            }
            else
            {
                // "Down" picks the largest smaller sequence, so moving the 5 among 3, 5 and 8
                // picks the 3; the strict comparisons mean a link sharing the same sequence is
                // never chosen.
                strSql = "select  Lid,Name,Title,Type,URL,sequence,location,JoinDate from Js_Link " +
                               " Where Sequence<" + model.sequence +
                               " Order by Sequence Desc  limit 1";
            }
            TalleLor.Model.LinkInfo tmpModel = new TalleLor.Model.LinkInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                if (sdr.Read())
                {
                    tmpModel= InitData(sdr);
                }
            }
            // A positive Lid is taken as the sign that a neighbour row was read; at the top or
            // bottom of the order no row matches and nothing is written.
            if (tmpModel.Lid>0)
            {
                // The neighbour's old sequence is kept before it is overwritten; in the upward
                // example the neighbour gets 5 and the moved link gets 8, so the two trade places
                // in GetList.
                int sequence = tmpModel.sequence;
                tmpModel.sequence = model.sequence;
                Update(tmpModel);

                //交换序号
                model.sequence = sequence; 
                Update(model);
            }
        }
		#endregion  BasicMethod
	}
}
