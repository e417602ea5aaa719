/*
 * Reads and writes rows of the SQLite table Js_HelpCategory, mapping each row to and from a
 * HelpCategoryInfo model through parameterized SQL passed to SqliteHelper. GetModel, GetList and
 * Switch all use InitData to turn the current reader row into a model, so they stay in step with
 * one column mapping. Switch combines GetModel, InitData and Update to swap the Sequence values of
 * a category and its nearest neighbour, and GetList shows that order by listing Sequence
 * descending.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using TalleLor.Model;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Js_HelpCategory
	/// </summary>
	public class HelpCategory
	{
		public HelpCategory()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Cid)
		{
			// COUNT(1) comes back as a boxed number, so Convert.ToInt32 turns it into an int, and
			// any count above zero means the Cid is present.
			string strSql="SELECT COUNT(1) FROM Js_HelpCategory WHERE Cid=@Cid ";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4)			};
			parameters[0].Value = Cid;

			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql,parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.HelpCategoryInfo model)
		{
			// Cid is left out of the column list, so the table supplies it; the return value is
			// whatever SqliteHelper.ExecuteNonQuery reports, not the new Cid.
			string strSql="INSERT INTO Js_HelpCategory(Name,keywords,description,Sequence,Icon,Location,JoinDate) values (@Name,@keywords,@description,@Sequence,@Icon,@Location,@JoinDate)";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@keywords", DbType.String,100),
					new SQLiteParameter("@description", DbType.String,500),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Icon", DbType.String,100),
					new SQLiteParameter("@Location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.keywords;
			parameters[2].Value = model.description;
			parameters[3].Value = model.Sequence;
			parameters[4].Value = model.Icon;
			parameters[5].Value = model.Location;
			parameters[6].Value = model.JoinDate;

			return SqliteHelper.ExecuteNonQuery(strSql,parameters);
		} 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.HelpCategoryInfo model)
		{
			string strSql="UPDATE Js_HelpCategory set Name=@Name,keywords=@keywords,description=@description,Sequence=@Sequence,Icon=@Icon,Location=@Location,JoinDate=@JoinDate where Cid=@Cid ";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@keywords", DbType.String,100),
					new SQLiteParameter("@description", DbType.String,500),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Icon", DbType.String,100),
					new SQLiteParameter("@Location", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			// @Cid is first in the array but last in the SQL; binding is by name, so only the
			// array index and this assignment must agree. Every column is overwritten, so the
			// model must carry all current values, not just the changed ones.
			parameters[0].Value = model.Cid;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.keywords;
			parameters[3].Value = model.description;
			parameters[4].Value = model.Sequence;
			parameters[5].Value = model.Icon;
			parameters[6].Value = model.Location;
			parameters[7].Value = model.JoinDate;

            SqliteHelper.ExecuteNonQuery(strSql, parameters);
		} 
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Cid)
		{
			
			string strSql="delete From Js_HelpCategory  where Cid=@Cid ";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4)			};
			parameters[0].Value = Cid;

			SqliteHelper.ExecuteNonQuery(strSql,parameters);
		} 



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.HelpCategoryInfo GetModel(int Cid)
		{
			
			string strSql="select  Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate from Js_HelpCategory  where Cid=@Cid ";
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4)			};
			parameters[0].Value = Cid;
            // When no row matches, this blank model is returned instead of null, so callers cannot
            // detect a miss with a null check.
            TalleLor.Model.HelpCategoryInfo model = new TalleLor.Model.HelpCategoryInfo();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql,parameters))
			{
                if (sdr.Read())
                    model = InitData(sdr);
			}
            return model;
		}

        /// <summary>
        /// Every column is converted through its string form; a NULL Cid, Sequence, Location or
        /// JoinDate gives an empty string, which int.Parse or DateTime.Parse reject with a
        /// FormatException.
        /// </summary>
        private TalleLor.Model.HelpCategoryInfo InitData(SQLiteDataReader sdr)
        {
            TalleLor.Model.HelpCategoryInfo model = new TalleLor.Model.HelpCategoryInfo();
            model.Cid = int.Parse(sdr["Cid"].ToString());
            model.Name = sdr["Name"].ToString();
            model.keywords = sdr["keywords"].ToString();
            model.description = sdr["description"].ToString();
            model.Sequence = int.Parse(sdr["Sequence"].ToString());
            model.Icon = sdr["Icon"].ToString();
            model.Location = int.Parse(sdr["Location"].ToString());
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TalleLor.Model.HelpCategoryInfo> GetList()
		{
			// Highest Sequence comes first, and ties are broken by the larger Cid; Switch moves
			// categories within this order.
			string strSql="SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_HelpCategory Order by Sequence desc,cid desc";
            IList<TalleLor.Model.HelpCategoryInfo> list = new List<TalleLor.Model.HelpCategoryInfo>();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql))
			{
				while (sdr.Read())
                    list.Add(InitData(sdr));
			}
            return list;
		}

        /// <summary>
        /// type decides the direction: "up" in any letter case goes to the next higher Sequence,
        /// and anything else goes to the next lower one. type must not be null, because ToLower is
        /// called on it.
        /// </summary>
        public void Switch(int cid,string type)
        {
            TalleLor.Model.HelpCategoryInfo model = this.GetModel(cid);
            string sql = "";
            if (type.ToLower() == "up")
            {
                // Example: with Sequences 3, 5 and 8, moving the 5 up selects the 8. Rows that
                // share the same Sequence are skipped, because the comparison is strict.
                sql = "SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_HelpCategory  Where Sequence>" + model.Sequence + " Order by Sequence asc limit 1";
            }
            else
            {
                sql = "SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_HelpCategory Where Sequence<" + model.Sequence + " Order by Sequence Desc  limit 1";
            }

            TalleLor.Model.HelpCategoryInfo newModel = new TalleLor.Model.HelpCategoryInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(sql))
            {
                if (sdr.Read())
                    newModel = InitData(sdr);
            }
            // A Cid of 0 or less means the neighbour query found no row, so the first or last
            // category is left unchanged.
            if (newModel.Cid > 0)
            {
                // Continuing the example, the neighbour gets 5 and the moved row gets 8, so the
                // moved row now comes before the neighbour in GetList.
                int newSequence = newModel.Sequence;
                newModel.Sequence = model.Sequence;
                this.Update(newModel);

                model.Sequence = newSequence;
                this.Update(model);
            }
        }
		#endregion  BasicMethod
	}
}
