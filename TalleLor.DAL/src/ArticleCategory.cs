/*
 * Reads and writes rows of the Js_ArticleCategory table through SqliteHelper, turning each row
 * into an ArticleCategoryInfo. Each method builds its SQL and a SQLiteParameter array, fills the
 * values by array index, and hands both to the helper. GetModel and GetList share InitData to map
 * reader columns onto the model. Switch combines GetModel, a neighbour lookup and two Update calls
 * to reorder categories by their Sequence value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TalleLor.DBUtility;
using TalleLor.Model;
using System.Data.SQLite;

namespace TalleLor.DAL
{
    /// <summary>
    /// 数据访问类:ArticleCategory
    /// </summary>
    public class ArticleCategory
    {
        /// <summary>
        /// 是否存在已知Cid的栏目
        /// </summary>
        /// <param name="Cid">要判断的栏目Cid</param>
        /// <returns>存在返回True，不存在就返回false</returns>
        public bool Exists(int Cid)
        {
            // COUNT(1) yields zero when no row has this Cid, so any count above zero means the
            // category exists.
            string strSql = "SELECT COUNT(1) FROM Js_ArticleCategory WHERE Cid=@Cid ";
            SQLiteParameter[] parameters={
                    new SQLiteParameter("@Cid",DbType.Int32,4)			};
            parameters[0].Value = Cid;

            return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql, parameters)) > 0;
        }


        /// <summary>
        /// 增加一个新的栏目
        /// </summary>
        /// <param name="model">要增加的栏目数据实体</param>
        public int Add(ArticleCategoryInfo model)
        {
            // Cid is not supplied, so the new row's Cid comes from the table itself; the method
            // returns whatever SqliteHelper.ExecuteNonQuery reports for the insert.
            string strSql = "INSERT INTO Js_ArticleCategory(Name,keywords,description,Sequence,Icon,Location,JoinDate) values (@Name,@keywords,@description,@Sequence,@Icon,@Location,@JoinDate)";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@keywords",DbType.String,100),
					new SQLiteParameter("@description", DbType.String,500),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@Icon", DbType.String,100),
					new SQLiteParameter("@Location", DbType.Int32,4),
					
					new SQLiteParameter("@JoinDate", DbType.DateTime)};

            // Values are assigned by array position, so this order must match the parameter array
            // above; reordering either side would store a value under the wrong column.
            parameters[0].Value = model.Name;
            parameters[1].Value = model.keywords;
            parameters[2].Value = model.description;
            parameters[3].Value = model.Sequence;
            parameters[4].Value = model.Icon;
            parameters[5].Value = model.Location;
            parameters[6].Value = model.JoinDate;

            return SqliteHelper.ExecuteNonQuery(strSql, parameters);
        }
        /// <summary>
        /// 更新一个栏目的数据实体
        /// </summary>
        public void Update(ArticleCategoryInfo model)
        {
            string strSql = "UPDATE Js_ArticleCategory set Name=@Name,keywords=@keywords,description=@description,Sequence=@Sequence,Icon=@Icon,Location=@Location,JoinDate=@JoinDate where Cid=@Cid ";
            // Parameters bind by name, so @Cid can sit first here while it comes last in the SQL,
            // but the index assignments below must follow this array's order.
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@Cid",DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@keywords",DbType.String,100),
					new SQLiteParameter("@description", DbType.String,500),
					new SQLiteParameter("@Sequence",DbType.Int32,4),
					new SQLiteParameter("@Icon", DbType.String,100),
					new SQLiteParameter("@Location", DbType.Int32,4),
					
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
            parameters[0].Value = model.Cid;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.keywords;
            parameters[3].Value = model.description;
            parameters[4].Value = model.Sequence;
            parameters[5].Value = model.Icon;
            parameters[6].Value = model.Location;
            parameters[7].Value = model.JoinDate;

            // Every column of the row matching model.Cid is overwritten, so the caller must pass a
            // fully filled model.
            SqliteHelper.ExecuteNonQuery(strSql, parameters);
        }



        /// <summary>
        /// 删除一个指定Cid的栏目数据实体
        /// </summary>
        public void Delete(int Cid)
        {

            string strSql = "delete From Js_ArticleCategory  where Cid=@Cid ";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4)			};
            parameters[0].Value = Cid;

            SqliteHelper.ExecuteNonQuery(strSql, parameters);
        }

        /// <summary>
        /// 获取指定Cid的栏目数据实体
        /// </summary>
        /// <param name="Cid">指定栏目的Cid</param>
        /// <returns>返回一个数据实体</returns>
        public ArticleCategoryInfo GetModel(int Cid)
        {
            string strSql = "select  Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate from Js_ArticleCategory  where Cid=@Cid ";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Cid", DbType.Int32,4)			};
            parameters[0].Value = Cid;

            // When no row matches, this freshly constructed ArticleCategoryInfo is returned
            // unchanged rather than null.
            ArticleCategoryInfo model = new ArticleCategoryInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql, parameters))
            {
                if (sdr.Read()) model = InitData(sdr);
            }
            return model;
        }



        /// <summary>
        /// Maps the reader's current row to a model, so callers must call Read first. Numbers and
        /// dates are parsed from their string form, so a NULL in Cid, Sequence, Location or
        /// JoinDate becomes an empty string and makes int.Parse or DateTime.Parse throw.
        /// </summary>
        private ArticleCategoryInfo InitData(SQLiteDataReader sdr)
        {
            ArticleCategoryInfo model = new ArticleCategoryInfo();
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
        /// 获取栏目集合
        /// </summary>
        public IList<ArticleCategoryInfo> GetList()
        {
            // Higher Sequence values come first, and rows with equal Sequence values fall back to
            // the larger Cid first.
            string strSql = "SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_ArticleCategory Order by Sequence desc,cid desc";
            IList<ArticleCategoryInfo> ms = new List<ArticleCategoryInfo>();

            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql))
            {
                while (sdr.Read())
                    ms.Add(InitData(sdr));
            }
            return ms;
        }
        /// <summary>
        /// cid:栏目id，type:操作类型
        /// </summary>
        public void Switch(int cid, string type)
        {
            ArticleCategoryInfo model = GetModel(cid);
            string strSql = "";
            // Any type other than "up", ignoring case, is treated as moving down; a null type
            // throws on ToLower.
            if (type.ToLower() == "up")//上移
            {
                // "up" picks the row with the smallest Sequence strictly greater than this one,
                // which is the row listed just before it in GetList's descending order. For
                // example, with Sequences 3, 5 and 8, moving 5 up selects 8.
                strSql = "SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_ArticleCategory  Where Sequence>" + model.Sequence + " Order by Sequence asc limit 1";
            }
            else
            {
                // "down" picks the largest Sequence strictly below, so with Sequences 3, 5 and 8,
                // moving 5 down selects 3; rows with an equal Sequence are never chosen.
                strSql = "SELECT Cid,Name,keywords,description,Sequence,Icon,Location,JoinDate  FROM Js_ArticleCategory Where Sequence<" + model.Sequence + " Order by Sequence Desc  limit 1";
            }
            ArticleCategoryInfo neighbour = new ArticleCategoryInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql))
            {
                if (sdr.Read()) neighbour = InitData(sdr);
            }
            // A Cid above zero marks that a neighbour row was actually read; at the top or bottom
            // of the order nothing is found and nothing changes.
            if (neighbour.Cid > 0)
            {
                // The two Sequence values are swapped and both rows saved: moving 5 up past 8
                // leaves the neighbour at 5 and this category at 8.
                int sequence = neighbour.Sequence;
                neighbour.Sequence = model.Sequence;
                Update(neighbour);
                model.Sequence = sequence;
                Update(model);
            }
        }
    }
}
