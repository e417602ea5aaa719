using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using TalleLor.Model;
using System.Collections.Generic;

namespace TalleLor.DAL
{
    /// <summary>
    /// 数据访问类:Notice (网店公告)
    /// </summary>
    public class Notice
    {
        private const string selectStr = "select Nid,Title,Content,Sequence from Js_Notice ";

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(NoticeInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_Notice(");
            strSql.Append("Title,Content,Sequence)");
            strSql.Append(" values (");
            strSql.Append("@Title,@Content,@Sequence)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@Content", DbType.String),
					new SQLiteParameter("@Sequence", DbType.Int32,4)};
            parameters[0].Value = model.Title;
            parameters[1].Value = model.Content;
            parameters[2].Value = model.Sequence;
            return DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(NoticeInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_Notice set ");
            strSql.Append("Title=@Title,");
            strSql.Append("Content=@Content,");
            strSql.Append("Sequence=@Sequence");
            strSql.Append(" where Nid=@Nid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Nid", DbType.Int32,4),
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@Content", DbType.String),
					new SQLiteParameter("@Sequence", DbType.Int32,4)};
            parameters[0].Value = model.Nid;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.Content;
            parameters[3].Value = model.Sequence;
            DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Nid)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Nid", DbType.Int32,4)};
            parameters[0].Value = Nid;
            DBUtility.SqliteHelper.ExecuteNonQuery("delete from Js_Notice where Nid=@Nid ", parameters);
        }

        /// <summary>
        /// 得到一个对象实体 (不存在时 Nid 为 0)
        /// </summary>
        public NoticeInfo GetModel(int Nid)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Nid", DbType.Int32,4)};
            parameters[0].Value = Nid;
            var model = new NoticeInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(selectStr + " where Nid=@Nid ", parameters))
            {
                if (rdr.Read())
                {
                    model = InitData(rdr);
                }
            }
            return model;
        }

        private NoticeInfo InitData(SQLiteDataReader sdr)
        {
            var model = new NoticeInfo();
            model.Nid = int.Parse(sdr["Nid"].ToString());
            model.Title = sdr["Title"].ToString();
            model.Content = sdr["Content"].ToString();
            model.Sequence = Convert.ToInt32(sdr["Sequence"] == DBNull.Value ? 0 : sdr["Sequence"]);
            return model;
        }

        private IList<NoticeInfo> Query(string sql, params SQLiteParameter[] parameters)
        {
            IList<NoticeInfo> models = new List<NoticeInfo>();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql, parameters))
            {
                while (rdr.Read())
                {
                    models.Add(InitData(rdr));
                }
            }
            return models;
        }

        /// <summary>
        /// 获得数据列表 (Sequence 大的在前)
        /// </summary>
        public IList<NoticeInfo> GetList(string strWhere)
        {
            string sql = selectStr;
            if (strWhere.Trim() != "")
                sql += " where " + strWhere;
            return Query(sql + " order by Sequence desc,Nid desc");
        }

        /// <summary>
        /// 获得前几条公告
        /// </summary>
        public IList<NoticeInfo> GetList(int top)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Top", DbType.Int32,4)};
            parameters[0].Value = top;
            return Query(selectStr + " order by Sequence desc,Nid desc limit @Top", parameters);
        }
    }
}
