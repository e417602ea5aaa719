/*
 * Maps rows of the Js_User table to and from UserInfo objects by building SQL text in a
 * StringBuilder and running it through SqliteHelper. Add, Update and Delete bind each field as a
 * named parameter. Both GetModel overloads and both GetList overloads select the same 24 columns
 * and pass every row through InitData, so each select list must keep the column names InitData
 * reads. The paged GetList runs a count query and then a page query over the same where text,
 * building the key parameter once for each through KeyParameters. No state is kept between calls;
 * each method builds and runs its own commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using TalleLor.DBUtility;
using TalleLor.Model;

namespace TalleLor.DAL
{
    public class User
    {
        /// <summary>
        /// Counts the rows whose UserId equals the argument and reports true when that count is
        /// above zero; the scalar result goes through Convert.ToInt32 before the comparison.
        /// </summary>
        public bool Exists(int UserId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Js_User");
            strSql.Append(" where UserId=@UserId ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@UserId", DbType.Int32, 4)
            };
            parameters[0].Value = UserId;
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(), parameters)) > 0;
        }

        /// <summary>
        /// UserId is not in the column list, so model.UserId is ignored on insert. The column list,
        /// the placeholder list, the parameter array and the index assignments below must stay in
        /// the same order, because values are set by array position; adding a column in the middle
        /// means renumbering every later index.
        /// </summary>
        public int Add(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_User(");
            strSql.Append("GroupId,Name,PassWord,Question,Answer,PreDeposits,Integral,UsedIntegral,State,Email,RealName,Sex,Birthday,PostCode,Address,Phone,Mobile,AreaId,QQ,JoinDate,LastLogin,Logins,LoginIP)");
            strSql.Append(" values (");
            strSql.Append("@GroupId,@Name,@PassWord,@Question,@Answer,@PreDeposits,@Integral,@UsedIntegral,@State,@Email,@RealName,@Sex,@Birthday,@PostCode,@Address,@Phone,@Mobile,@AreaId,@QQ,@JoinDate,@LastLogin,@Logins,@LoginIP)");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@GroupId", DbType.Int32, 4),
                new SQLiteParameter("@Name", DbType.String, 100),
                new SQLiteParameter("@PassWord", DbType.String, 50),
                new SQLiteParameter("@Question", DbType.String, 100),
                new SQLiteParameter("@Answer", DbType.String, 100),
                new SQLiteParameter("@PreDeposits", DbType.Decimal, 9),
                new SQLiteParameter("@Integral", DbType.Int32, 4),
                new SQLiteParameter("@UsedIntegral", DbType.Int32, 4),
                new SQLiteParameter("@State", DbType.Int32, 4),
                new SQLiteParameter("@Email", DbType.String, 100),
                new SQLiteParameter("@RealName", DbType.String, 100),
                new SQLiteParameter("@Sex", DbType.Int32, 4),
                new SQLiteParameter("@Birthday", DbType.String),
                new SQLiteParameter("@PostCode", DbType.String, 50),
                new SQLiteParameter("@Address", DbType.String, 500),
                new SQLiteParameter("@Phone", DbType.String, 100),
                new SQLiteParameter("@Mobile", DbType.String, 100),
                new SQLiteParameter("@AreaId", DbType.String, 50),
                new SQLiteParameter("@QQ", DbType.String, 100),
                new SQLiteParameter("@JoinDate", DbType.DateTime),
                new SQLiteParameter("@LastLogin", DbType.DateTime),
                new SQLiteParameter("@Logins", DbType.Int32, 4),
                new SQLiteParameter("@LoginIP", DbType.String, 50)
            };
            // Indexes 0 to 22 line up one for one with the 23 parameters declared above, starting
            // with GroupId at index 0.
            parameters[0].Value = model.GroupId;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.PassWord;
            parameters[3].Value = model.Question;
            parameters[4].Value = model.Answer;
            parameters[5].Value = model.PreDeposits;
            parameters[6].Value = model.Integral;
            parameters[7].Value = model.UsedIntegral;
            parameters[8].Value = model.State;
            parameters[9].Value = model.Email;
            parameters[10].Value = model.RealName;
            parameters[11].Value = model.Sex;
            parameters[12].Value = model.Birthday;
            parameters[13].Value = model.PostCode;
            parameters[14].Value = model.Address;
            parameters[15].Value = model.Phone;
            parameters[16].Value = model.Mobile;
            parameters[17].Value = model.AreaId;
            parameters[18].Value = model.QQ;
            parameters[19].Value = model.JoinDate;
            parameters[20].Value = model.LastLogin;
            parameters[21].Value = model.Logins;
            parameters[22].Value = model.LoginIP;
            // The return value is whatever SqliteHelper.ExecuteNonQuery returns for the insert,
            // passed straight back to the caller.
            return SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Overwrites every column of the matched row, including PassWord, JoinDate and Logins,
        /// with the model's values. A caller that changes one field should load the full model with
        /// GetModel first, or every field left unset replaces the stored value with the model's
        /// default.
        /// </summary>
        public void Update(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_User set ");
            strSql.Append("GroupId=@GroupId,");
            strSql.Append("Name=@Name,");
            strSql.Append("PassWord=@PassWord,");
            strSql.Append("Question=@Question,");
            strSql.Append("Answer=@Answer,");
            strSql.Append("PreDeposits=@PreDeposits,");
            strSql.Append("Integral=@Integral,");
            strSql.Append("UsedIntegral=@UsedIntegral,");
            strSql.Append("State=@State,");
            strSql.Append("Email=@Email,");
            strSql.Append("RealName=@RealName,");
            strSql.Append("Sex=@Sex,");
            strSql.Append("Birthday=@Birthday,");
            strSql.Append("PostCode=@PostCode,");
            strSql.Append("Address=@Address,");
            strSql.Append("Phone=@Phone,");
            strSql.Append("Mobile=@Mobile,");
            strSql.Append("AreaId=@AreaId,");
            strSql.Append("QQ=@QQ,");
            strSql.Append("JoinDate=@JoinDate,");
            strSql.Append("LastLogin=@LastLogin,");
            strSql.Append("Logins=@Logins,");
            strSql.Append("LoginIP=@LoginIP");
            strSql.Append(" where UserId=@UserId ");
            // @UserId is first in this array but last in the SQL text; SQLite binds named
            // parameters by name, so only the array index matters here. Every index below is
            // therefore one higher than in Add, for example GroupId is index 1 here and index 0
            // there.
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@UserId", DbType.Int32, 4),
                new SQLiteParameter("@GroupId", DbType.Int32, 4),
                new SQLiteParameter("@Name", DbType.String, 100),
                new SQLiteParameter("@PassWord", DbType.String, 50),
                new SQLiteParameter("@Question", DbType.String, 100),
                new SQLiteParameter("@Answer", DbType.String, 100),
                new SQLiteParameter("@PreDeposits", DbType.Decimal, 9),
                new SQLiteParameter("@Integral", DbType.Int32, 4),
                new SQLiteParameter("@UsedIntegral", DbType.Int32, 4),
                new SQLiteParameter("@State", DbType.Int32, 4),
                new SQLiteParameter("@Email", DbType.String, 100),
                new SQLiteParameter("@RealName", DbType.String, 100),
                new SQLiteParameter("@Sex", DbType.Int32, 4),
                new SQLiteParameter("@Birthday", DbType.String),
                new SQLiteParameter("@PostCode", DbType.String, 50),
                new SQLiteParameter("@Address", DbType.String, 500),
                new SQLiteParameter("@Phone", DbType.String, 100),
                new SQLiteParameter("@Mobile", DbType.String, 100),
                new SQLiteParameter("@AreaId", DbType.String, 50),
                new SQLiteParameter("@QQ", DbType.String, 100),
                new SQLiteParameter("@JoinDate", DbType.DateTime),
                new SQLiteParameter("@LastLogin", DbType.DateTime),
                new SQLiteParameter("@Logins", DbType.Int32, 4),
                new SQLiteParameter("@LoginIP", DbType.String, 50)
            };
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.GroupId;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.PassWord;
            parameters[4].Value = model.Question;
            parameters[5].Value = model.Answer;
            parameters[6].Value = model.PreDeposits;
            parameters[7].Value = model.Integral;
            parameters[8].Value = model.UsedIntegral;
            parameters[9].Value = model.State;
            parameters[10].Value = model.Email;
            parameters[11].Value = model.RealName;
            parameters[12].Value = model.Sex;
            parameters[13].Value = model.Birthday;
            parameters[14].Value = model.PostCode;
            parameters[15].Value = model.Address;
            parameters[16].Value = model.Phone;
            parameters[17].Value = model.Mobile;
            parameters[18].Value = model.AreaId;
            parameters[19].Value = model.QQ;
            parameters[20].Value = model.JoinDate;
            parameters[21].Value = model.LastLogin;
            parameters[22].Value = model.Logins;
            parameters[23].Value = model.LoginIP;
            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes the rows whose UserId matches. Nothing is returned, so a call with an id that
        /// has no row finishes the same way as one that deletes a row.
        /// </summary>
        public void Delete(int UserId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Js_User ");
            strSql.Append(" where UserId=@UserId ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@UserId", DbType.Int32, 4)
            };
            parameters[0].Value = UserId;
            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// When no row matches, the result is the UserInfo made by its parameterless constructor,
        /// not null. Callers can't test for null to detect a miss and must check a field of the
        /// returned model instead.
        /// </summary>
        public UserInfo GetModel(int UserId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  UserId,GroupId,Name,PassWord,Question,Answer,PreDeposits,Integral,UsedIntegral,State,Email,RealName,Sex,Birthday,PostCode,Address,Phone,Mobile,AreaId,QQ,JoinDate,LastLogin,Logins,LoginIP from Js_User ");
            strSql.Append(" where UserId=@UserId ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@UserId", DbType.Int32, 4)
            };
            parameters[0].Value = UserId;
            UserInfo model = new UserInfo();
            using (SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first row the reader returns is mapped; any further rows are not read.
                if (reader.Read())
                    model = InitData(reader);
            }
            return model;
        }

        /// <summary>
        /// Same lookup as the id overload, but matched by exact equality on Name. If several rows
        /// share a name, the first one the reader yields wins. A miss again returns a freshly
        /// constructed UserInfo rather than null.
        /// </summary>
        public UserInfo GetModel(string userName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  UserId,GroupId,Name,PassWord,Question,Answer,PreDeposits,Integral,UsedIntegral,State,Email,RealName,Sex,Birthday,PostCode,Address,Phone,Mobile,AreaId,QQ,JoinDate,LastLogin,Logins,LoginIP from Js_User ");
            strSql.Append(" where Name=@Name ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@Name", DbType.String)
            };
            parameters[0].Value = userName;
            UserInfo model = new UserInfo();
            using (SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                    model = InitData(reader);
            }
            return model;
        }

        /// <summary>
        /// Reads each column by name, turns it to text with ToString, and parses the numeric and
        /// date fields back from that text. A NULL in the database gives DBNull, whose ToString is
        /// the empty string, so int.Parse, decimal.Parse or DateTime.Parse on such a column throws
        /// a FormatException. Text fields simply become empty strings.
        /// </summary>
        private UserInfo InitData(SQLiteDataReader sdr)
        {
            UserInfo model = new UserInfo();
            model.UserId = int.Parse(sdr["UserId"].ToString());
            model.GroupId = int.Parse(sdr["GroupId"].ToString());
            model.Name = sdr["Name"].ToString();
            model.PassWord = sdr["PassWord"].ToString();
            model.Question = sdr["Question"].ToString();
            model.Answer = sdr["Answer"].ToString();
            model.PreDeposits = decimal.Parse(sdr["PreDeposits"].ToString());
            model.Integral = int.Parse(sdr["Integral"].ToString());
            model.UsedIntegral = int.Parse(sdr["UsedIntegral"].ToString());
            model.State = int.Parse(sdr["State"].ToString());
            model.Email = sdr["Email"].ToString();
            model.RealName = sdr["RealName"].ToString();
            model.Sex = int.Parse(sdr["Sex"].ToString());
            // Birthday stays text in both directions, matching the DbType.String binding in Add
            // and Update, so no date parsing happens here.
            model.Birthday = sdr["Birthday"].ToString();
            model.PostCode = sdr["PostCode"].ToString();
            model.Address = sdr["Address"].ToString();
            model.Phone = sdr["Phone"].ToString();
            model.Mobile = sdr["Mobile"].ToString();
            model.AreaId = sdr["AreaId"].ToString();
            model.QQ = sdr["QQ"].ToString();
            model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            model.LastLogin = DateTime.Parse(sdr["LastLogin"].ToString());
            model.Logins = int.Parse(sdr["Logins"].ToString());
            model.LoginIP = sdr["LoginIP"].ToString();
            return model;
        }

        /// <summary>
        /// strWhere is appended verbatim right after the table name, so it must bring its own
        /// leading space and keyword, for example " where State=1 order by Name". It is not
        /// parameterised. An empty string gives the newest UserId first. A null string is not equal
        /// to "" and StringBuilder.Append(null) adds nothing, so null gives the full table with no
        /// ordering.
        /// </summary>
        public IList<UserInfo> GetList(string strWhere)
        {
            IList<UserInfo> list = new List<UserInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserId,GroupId,Name,PassWord,Question,Answer,PreDeposits,Integral,UsedIntegral,State,Email,RealName,Sex,Birthday,PostCode,Address,Phone,Mobile,AreaId,QQ,JoinDate,LastLogin,Logins,LoginIP ");
            strSql.Append(" FROM Js_User ");
            if (strWhere != "")
                strSql.Append(strWhere);
            else
                strSql.Append(" Order by UserId desc");
            using (SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                    list.Add(InitData(reader));
            }
            return list;
        }

        /// <summary>
        /// An empty key skips the text filter, and a groupId or state of -1 skips that filter.
        /// recordCount receives the number of matching rows across all pages before the page itself
        /// is read. page counts from 1: page 3 with pageSize 20 gives "limit 40,20", which is rows
        /// 41 to 60 in descending UserId order.
        /// </summary>
        public IList<UserInfo> GetList(string key, int groupId, int state, int page, int pageSize, ref int recordCount)
        {
            string where = " Where 1=1 ";
            // The same @Key name appears three times; one parameter value fills all of them, so a
            // key matches when it is found in Name, Email or RealName.
            if (key != "")
                where = where + " and (Name like @Key or Email like @Key  or RealName like @Key)";
            // groupId and state are ints, so they are concatenated into the SQL as plain numbers
            // rather than bound as parameters.
            if (groupId != -1)
                where = where + " and GroupId=" + groupId;
            if (state != -1)
                where = where + " and State=" + state;
            // The count runs on the filter alone, before the order and limit are appended, so
            // recordCount is the total across all pages. KeyParameters is called again for the
            // page query, so the two commands each get their own parameter array.
            recordCount = Convert.ToInt32(SqliteHelper.ExecuteScalar("Select count(userid) From Js_User " + where, KeyParameters(key)));
            where += " Order by userid desc ";
            where = where + " limit " + (pageSize * (page - 1)) + "," + pageSize;
            IList<UserInfo> list = new List<UserInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserId,GroupId,Name,PassWord,Question,Answer,PreDeposits,Integral,UsedIntegral,State,Email,RealName,Sex,Birthday,PostCode,Address,Phone,Mobile,AreaId,QQ,JoinDate,LastLogin,Logins,LoginIP ");
            strSql.Append(" FROM Js_User ");
            strSql.Append(where);
            using (SQLiteDataReader reader = SqliteHelper.ExecuteReader(strSql.ToString(), KeyParameters(key)))
            {
                while (reader.Read())
                    list.Add(InitData(reader));
            }
            return list;
        }

        private static SQLiteParameter[] KeyParameters(string key)
        {
            if (key == "")
                return new SQLiteParameter[0];
            SQLiteParameter parameter = new SQLiteParameter("@Key", DbType.String);
            parameter.Value = "%" + (key ?? "") + "%";
            return new SQLiteParameter[] { parameter };
        }
    }
}
