/*
 * Reads and writes rows of the SQLite table Js_Votes as VotesInfo objects. Each method builds a
 * SQL string, binds values through SQLiteParameter arrays, and passes both to SqliteHelper as a
 * scalar, non-query or reader call. GetModel and GetList both use InitData to turn the current
 * reader row into a model, so their select lists must supply every column InitData reads. Add does
 * not write Vid, while Update and Delete find their row by Vid.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using TalleLor.DBUtility;
using TalleLor.Model;
namespace TalleLor.DAL
{
    public class Votes
    {
        /// <summary>
        /// Returns the largest Vid. On an empty table the query yields NULL, so the result then
        /// depends on what SqliteHelper hands to Convert.ToInt32.
        /// </summary>
        public int Max()
        {
            StringBuilder str = new StringBuilder();
            str.Append("select Max(vid) from Js_Votes");
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(str.ToString()));
        }

        /// <summary>
        /// The count of rows with this Vid decides the answer: one matching row gives 1, so the
        /// method returns true; none gives 0 and false.
        /// </summary>
        public bool Exists(int Vid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Js_Votes");
            strSql.Append(" where Vid=@Vid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Vid", DbType.Int32,4)			};
            parameters[0].Value = Vid;

            return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(), parameters)) > 0;
        } public int Add(VotesInfo model)
        {
            // Vid is neither inserted nor read back, so model.Vid is ignored. The method returns
            // whatever SqliteHelper.ExecuteNonQuery returns for the insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_Votes(");
            strSql.Append("Name,IsShow,Multi,VoteCount,StartTime,EndTime,JoinDate)");
            strSql.Append(" values (");
            strSql.Append("@Name,@IsShow,@Multi,@VoteCount,@StartTime,@EndTime,@JoinDate)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@IsShow", DbType.Int32,4),
					new SQLiteParameter("@Multi", DbType.Int32,4),
					new SQLiteParameter("@VoteCount", DbType.Int32,4),
					new SQLiteParameter("@StartTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
            // The index of each value must match the order of the parameter array above, which
            // follows the column order in the SQL.
            parameters[0].Value = model.Name;
            parameters[1].Value = model.IsShow;
            parameters[2].Value = model.Multi;
            parameters[3].Value = model.VoteCount;
            parameters[4].Value = model.StartTime;
            parameters[5].Value = model.EndTime;
            parameters[6].Value = model.JoinDate;
            return SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Overwrites all seven data columns of the row whose Vid equals model.Vid. If no row
        /// matches, no row changes.
        /// </summary>
        public void Update(VotesInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_Votes set ");
            strSql.Append("Name=@Name,");
            strSql.Append("IsShow=@IsShow,");
            strSql.Append("Multi=@Multi,");
            strSql.Append("VoteCount=@VoteCount,");
            strSql.Append("StartTime=@StartTime,");
            strSql.Append("EndTime=@EndTime,");
            strSql.Append("JoinDate=@JoinDate");
            strSql.Append(" where Vid=@Vid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Vid", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@IsShow", DbType.Int32,4),
					new SQLiteParameter("@Multi", DbType.Int32,4),
					new SQLiteParameter("@VoteCount", DbType.Int32,4),
					new SQLiteParameter("@StartTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
            // @Vid sits at index 0 here even though it comes last in the SQL, so these indexes are
            // one higher than in Add. Binding is by parameter name, not by position in the text.
            parameters[0].Value = model.Vid;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.IsShow;
            parameters[3].Value = model.Multi;
            parameters[4].Value = model.VoteCount;
            parameters[5].Value = model.StartTime;
            parameters[6].Value = model.EndTime;
            parameters[7].Value = model.JoinDate;

            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes the row with this Vid without first checking that it exists.
        /// </summary>
        public void Delete(int Vid)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete From Js_Votes ");
            strSql.Append(" where Vid=@Vid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Vid", DbType.Int32,4)			};
            parameters[0].Value = Vid;

            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        public VotesInfo GetModel(int Vid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  Vid,Name,IsShow,Multi,VoteCount,StartTime,EndTime,JoinDate from Js_Votes ");
            strSql.Append(" where Vid=@Vid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Vid", DbType.Int32,4)			};
            parameters[0].Value = Vid;

            // When no row matches, the caller gets this default VotesInfo rather than null. Exists
            // is the way to tell a missing row apart from a real one.
            VotesInfo model = new VotesInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (sdr.Read())
                {
                    model = InitData(sdr);
                }
            }
            return model;
        }
        /// <summary>
        /// Each column goes through ToString before parsing. A NULL column becomes an empty string,
        /// which makes int.Parse or DateTime.Parse throw, and Name becomes "". DateTime.Parse reads
        /// the stored text using the current culture.
        /// </summary>
        private VotesInfo InitData(SQLiteDataReader sdr)
        {
            VotesInfo model = new VotesInfo();

            model.Vid = int.Parse(sdr["Vid"].ToString());
            model.Name = sdr["Name"].ToString();
            model.IsShow = int.Parse(sdr["IsShow"].ToString());
            model.Multi = int.Parse(sdr["Multi"].ToString());
            model.VoteCount = int.Parse(sdr["VoteCount"].ToString());
            model.StartTime = DateTime.Parse(sdr["StartTime"].ToString());
            model.EndTime = DateTime.Parse(sdr["EndTime"].ToString());
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            return model;
        }
        /// <summary>
        /// strWhere is appended as raw SQL after " where ", so it must be a complete condition
        /// written with the table's column names. A null, empty or whitespace-only value returns
        /// every row. Rows come back highest Vid first.
        /// </summary>
        public IList<VotesInfo> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Vid,Name,IsShow,Multi,VoteCount,StartTime,EndTime,JoinDate ");
            strSql.Append(" FROM Js_Votes ");
            if (strWhere != null && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by Vid desc ");
            IList<VotesInfo> list = new List<VotesInfo>();

            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    list.Add(InitData(sdr));
                }
            }
            return list;
        }
    }
}
