/*
 * Reads and writes Js_Article rows as ArticleInfo objects through DBUtility.SqliteHelper. Every
 * write binds each field as a named SQLiteParameter, and every read sends its rows through
 * InitData, so each select list must name the columns InitData reads. Single-row lookups return a
 * freshly built ArticleInfo rather than null when no row matches. The paged GetList runs a count
 * query and a page query over one shared filter string, and BuildKeyParameters builds the optional
 * title parameter for each of the two.
 */
using TalleLor.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace TalleLor.DAL
{
    public class Article
    {
        /// <summary>
        /// 验证是否存在
        /// </summary>
        /// <param name="Aid"></param>
        /// <returns></returns>
        public bool Exists(int Aid)
        {
            // count(1) counts the matching rows, and any count above zero reports the article as
            // existing.
            string sql = "SELECT count(1) FROM Js_Article where Aid=@Aid ";
            SQLiteParameter[] arrNum ={
                                       new SQLiteParameter("@Aid",DbType.Int32,4)
                                   };
            arrNum[0].Value = Aid;
            return Convert.ToInt32(DBUtility.SqliteHelper.ExecuteScalar(sql, arrNum)) > 0;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(ArticleInfo model)
        {
            // Aid is left out of the column list and is not bound, so whatever Aid the model
            // carries is ignored on insert.
            string sql = "insert into Js_Article(Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content) values (@Cid,@Title,@KeyWords,@Description,@Sequence,@Location,@JoinDate,@Content)";
            SQLiteParameter[] arrNum ={
                                          new SQLiteParameter("@Cid",DbType.Int32,4),
                                          new SQLiteParameter("@Title",DbType.String,200),
                                          new SQLiteParameter("@KeyWords",DbType.String,100),
                                          new SQLiteParameter("@Description",DbType.String,1000),
                                          new SQLiteParameter("@Sequence",DbType.Int32,4),
                                          new SQLiteParameter("@Location",DbType.Int32,4),
                                          new SQLiteParameter("@JoinDate",DbType.DateTime),
                                          new SQLiteParameter("@Content",DbType.String)
                                   };
            // Each index refers to the parameter at that position in the array above, so adding a
            // column means adding both a parameter and its matching index assignment.
            arrNum[0].Value = model.Cid;
            arrNum[1].Value = model.Title;
            arrNum[2].Value = model.KeyWords;
            arrNum[3].Value = model.Description;
            arrNum[4].Value = model.Sequence;
            arrNum[5].Value = model.Location;
            arrNum[6].Value = model.JoinDate;
            arrNum[7].Value = model.Content;

            // Passes back whatever SqliteHelper.ExecuteNonQuery returns; the Aid of the new row is
            // not read back into the model.
            return DBUtility.SqliteHelper.ExecuteNonQuery(sql, arrNum);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        public void Update(ArticleInfo model)
        {
            string sql = "update Js_Article set Cid=@Cid,Title=@Title,KeyWords=@KeyWords,Description=@Description,Sequence=@Sequence,Location=@Location,JoinDate=@JoinDate,Content=@Content where Aid=@Aid ";
            // @Aid comes first here although it appears last in the SQL; parameters are matched by
            // name, so the array order only has to agree with the index assignments below.
            SQLiteParameter[] arrNum ={   
                                          new SQLiteParameter("@Aid",DbType.Int32,4),
                                          new SQLiteParameter("@Cid",DbType.Int32,4),
                                          new SQLiteParameter("@Title",DbType.String,200),
                                          new SQLiteParameter("@KeyWords",DbType.String,100),
                                          new SQLiteParameter("@Description",DbType.String,1000),
                                          new SQLiteParameter("@Sequence",DbType.Int32,4),
                                          new SQLiteParameter("@Location",DbType.Int32,4),
                                          new SQLiteParameter("@JoinDate",DbType.DateTime),
                                          new SQLiteParameter("@Content",DbType.String)
                                   };
            arrNum[0].Value = model.Aid;
            arrNum[1].Value = model.Cid;
            arrNum[2].Value = model.Title;
            arrNum[3].Value = model.KeyWords;
            arrNum[4].Value = model.Description;
            arrNum[5].Value = model.Sequence;
            arrNum[6].Value = model.Location;
            arrNum[7].Value = model.JoinDate;
            arrNum[8].Value = model.Content;

            // The result is not checked, so an Aid that matches no row leaves the table unchanged
            // and raises no error.
            DBUtility.SqliteHelper.ExecuteNonQuery(sql.ToString(), arrNum);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Aid"></param>
        public void Delete(int Aid)
        {
            string sql = "delete from Js_Article  where Aid=@Aid ";
            SQLiteParameter[] arrNum ={
                                       new SQLiteParameter("@Aid",DbType.Int32,4)
                                   };
            arrNum[0].Value = Aid;
            // As with Update, deleting an Aid that does not exist is silent.
            DBUtility.SqliteHelper.ExecuteNonQuery(sql.ToString(), arrNum);
        }

        /// <summary>
        /// 上一篇/下一篇资讯
        /// </summary>
        /// <returns></returns>
        public ArticleInfo GetNext(int Aid, bool state)
        {
            string sql = "select  Aid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content from Js_Article";
            // true picks the nearest higher Aid and false the nearest lower one; with rows 3, 5
            // and 8 and Aid 5, true gives 8 and false gives 3.
            if (state == true)
            {
                sql += " Where Aid>" + Aid + " Order by Aid asc limit 1";
            }
            else
            {
                sql += " Where Aid<" + Aid + " Order by Aid desc limit 1";
            }
            // Stays an unfilled ArticleInfo when there is no neighbour in the requested direction,
            // such as asking for the next article after the highest Aid.
            ArticleInfo model = new ArticleInfo();      
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql.ToString()))
            {
                if (rdr.Read())
                {
                    model = InitData(rdr);
                }
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <returns></returns>
        public ArticleInfo GetModel(int Aid)
        {
            string sql = "select  Aid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content from Js_Article  where Aid=@Aid ";
            SQLiteParameter[] arrNum ={
                                       new SQLiteParameter("@Aid",DbType.Int32,4)
                                   };
            arrNum[0].Value = Aid;
            // An unknown Aid yields this unfilled instance, so callers cannot tell a missing row
            // by a null check.
            ArticleInfo model = new ArticleInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql.ToString(), arrNum))
            {
                if (rdr.Read())
                {
                    model = InitData(rdr);
                }
            }
            return model;
        }
       
        /// <summary>
        /// 实例化一个对象
        /// </summary>
        /// <param name="sdr"></param>
        /// <returns></returns>
        private ArticleInfo InitData(SQLiteDataReader sdr)
        {
            var model = new ArticleInfo();
            // A NULL column converts to an empty string, which int.Parse rejects with a
            // FormatException, so the integer columns must hold values.
            model.Aid = int.Parse(sdr["Aid"].ToString());
            model.Cid = int.Parse(sdr["Cid"].ToString());
            model.Title = sdr["Title"].ToString();
            model.KeyWords = sdr["KeyWords"].ToString();
            model.Description = sdr["Description"].ToString();
            model.Sequence = int.Parse(sdr["Sequence"].ToString());
            model.Location = int.Parse(sdr["Location"].ToString());
            // JoinDate is read back by parsing its string form with DateTime.Parse under the
            // current culture.
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            model.Content = sdr["Content"].ToString();
            return model;
        }

        /// <summary>
        /// 得到所有对象
        /// </summary>
        /// <returns></returns>
        public IList<ArticleInfo> GetList()
        {
            // Passing 0 makes the overload skip its limit clause and return every article.
            return GetList(0);
        }

        /// <summary>
        /// 得到前若干条对象
        /// </summary>
        /// <returns></returns>
        public IList<ArticleInfo> GetList(int top)
        {
            string sql = "select Aid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content  FROM Js_Article order by aid desc";
            // Any top of zero or below adds no limit, giving the whole table newest Aid first.
            if (top > 0)
                sql += " limit " + top;
            IList<ArticleInfo> models = new List<ArticleInfo>();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql.ToString()))
            {
                while (rdr.Read())
                {
                    models.Add(InitData(rdr));
                }
            }
            return models;
        }

        /// <summary>
        /// 得到分页实体
        /// </summary>
        /// <returns></returns>
        public IList<ArticleInfo> GetList(string key,int cid, int pageSize, int currentPage, ref int record)
        {
            // "where 1=1" lets each filter be appended as " and ..." without tracking whether it
            // is the first condition.
            string sql = "select Aid,Cid,Title,KeyWords,Description,Sequence,Location,JoinDate,Content  FROM Js_Article  where 1=1 ";
             string whereStr = "";
             // Only the empty string turns the title filter off.
             if (key != "")
             {
                 whereStr += " and title like @Key";
             }
             if (cid > 0)
             {
                 // cid is an int and is written straight into the SQL; values of zero or below
                 // leave the category unfiltered.
                 whereStr += " and cid=" + cid;
             }
             // record is set through ref to the total number of matches across all pages, which
             // the caller can use to work out the page count.
             record = Convert.ToInt32(DBUtility.SqliteHelper.ExecuteScalar("Select count(Aid) From Js_Article Where 1=1 " + whereStr, BuildKeyParameters(key)));
             IList<ArticleInfo> models = new List<ArticleInfo>();
             // currentPage counts from zero: with pageSize 10 and currentPage 2 the clause is
             // "limit 20,10", returning the 21st to 30th matches in descending Aid order.
             using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql + whereStr + " Order by Aid desc limit " + (pageSize * currentPage) + "," + pageSize, BuildKeyParameters(key)))
             {
                 while (rdr.Read())
                 {
                     models.Add(InitData(rdr));
                 }
             }
            return models;
        }

        /// <summary>
        /// 标题关键字参数
        /// </summary>
        private SQLiteParameter[] BuildKeyParameters(string key)
        {
            // The empty array lets the count and page queries take the same call whether or not a
            // title filter is present.
            if (key == "")
            {
                return new SQLiteParameter[0];
            }
            SQLiteParameter[] arrNum ={
                                       new SQLiteParameter("@Key",DbType.String)
                                   };
            // Surrounding the key with % makes LIKE match it anywhere in the title; "abc" becomes
            // "%abc%".
            arrNum[0].Value = "%" + key + "%";
            return arrNum;
        }
    }
}
