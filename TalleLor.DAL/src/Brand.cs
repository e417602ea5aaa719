/*
 * Maps Js_Brand rows to BrandInfo objects through DBUtility.SqliteHelper, building each SQL string
 * with StringBuilder and binding values as named SQLiteParameters. Every read goes through
 * InitData, so its column names must appear in each select list. Sequence sets display order:
 * GetList sorts by Sequence and then BrandId, both descending. Switch moves one brand a single
 * place by exchanging its Sequence with the nearest brand above or below it, then saves both
 * brands through Update.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using TalleLor.Model;
using System.Collections.Generic;

namespace TalleLor.DAL
{
    /// <summary>
    /// 数据访问类:Brand
    /// </summary>
    public class Brand
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int BrandId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Js_Brand");
            strSql.Append(" where BrandId=@BrandId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@BrandId", DbType.Int32,4)			};
            parameters[0].Value = BrandId;

            // Any count above zero reports the brand as existing.
            return Convert.ToInt32(DBUtility.SqliteHelper.ExecuteScalar(strSql.ToString(), parameters)) > 0;
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TalleLor.Model.BrandInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_Brand(");
            // BrandId is not in the insert list, so whatever BrandId the model carries is ignored
            // here.
            strSql.Append("Name,Logo,keywords,Description,URL,Sequence,IsShow)");
            strSql.Append(" values (");
            strSql.Append("@Name,@Logo,@keywords,@Description,@URL,@Sequence,@IsShow)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Logo", DbType.String,200),
					new SQLiteParameter("@keywords", DbType.String,200),
					new SQLiteParameter("@Description", DbType.String,2000),
					new SQLiteParameter("@URL", DbType.String,100),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsShow", DbType.Byte,1)};
            parameters[0].Value = model.Name;
            parameters[1].Value = model.Logo;
            parameters[2].Value = model.keywords;
            parameters[3].Value = model.Description;
            parameters[4].Value = model.URL;
            parameters[5].Value = model.Sequence;
            // IsShow goes out as a one-byte value; InitData turns it back into a bool with
            // Convert.ToBoolean.
            parameters[6].Value = model.IsShow;
            // Passes back the SqliteHelper.ExecuteNonQuery result; the new BrandId is not read
            // back.
            return DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(TalleLor.Model.BrandInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_Brand set ");
            strSql.Append("Name=@Name,");
            strSql.Append("Logo=@Logo,");
            strSql.Append("keywords=@keywords,");
            strSql.Append("Description=@Description,");
            strSql.Append("URL=@URL,");
            strSql.Append("Sequence=@Sequence,");
            strSql.Append("IsShow=@IsShow");
            strSql.Append(" where BrandId=@BrandId ");
            // @BrandId is declared first although the SQL uses it last; binding is by name, and
            // the index assignments below follow this array order.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@BrandId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Logo", DbType.String,200),
					new SQLiteParameter("@keywords", DbType.String,200),
					new SQLiteParameter("@Description", DbType.String,2000),
					new SQLiteParameter("@URL", DbType.String,100),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsShow", DbType.Byte,1)};
            parameters[0].Value = model.BrandId;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Logo;
            parameters[3].Value = model.keywords;
            parameters[4].Value = model.Description;
            parameters[5].Value = model.URL;
            parameters[6].Value = model.Sequence;
            parameters[7].Value = model.IsShow;

            // The result is not checked, so updating a missing BrandId raises no error.
            DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int BrandId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Js_Brand ");
            strSql.Append(" where BrandId=@BrandId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@BrandId", DbType.Int32,4)			};
            parameters[0].Value = BrandId;

            // Deleting a BrandId that does not exist is silent.
            DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TalleLor.Model.BrandInfo GetModel(int BrandId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" BrandId,Name,Logo,keywords,Description,URL,Sequence,IsShow from Js_Brand ");
            strSql.Append(" where BrandId=@BrandId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@BrandId", DbType.Int32,4)			};
            parameters[0].Value = BrandId;

            // Returned unfilled when no row matches; Switch relies on this object when it looks up
            // the neighbouring brand.
            var model = new TalleLor.Model.BrandInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (rdr.Read())
                {
                    model = InitData(rdr);
                }
            }
            return model;
        }

        private BrandInfo InitData(SQLiteDataReader sdr)
        {
            var model = new BrandInfo();
            // A NULL in BrandId or Sequence becomes an empty string, which int.Parse rejects.
            model.BrandId = int.Parse(sdr["BrandId"].ToString());
            model.Name = sdr["Name"].ToString();
            model.Logo = sdr["Logo"].ToString();
            model.keywords = sdr["keywords"].ToString();
            model.Description = sdr["Description"].ToString();
            model.URL = sdr["URL"].ToString();
            model.Sequence = int.Parse(sdr["Sequence"].ToString());
            // Convert.ToBoolean turns the stored IsShow value into a bool, with nonzero read as
            // true.
            model.IsShow = Convert.ToBoolean(sdr["IsShow"]);
            return model;
        }
        /// <summary>
        /// 得到所有对象
        /// </summary>
        public IList<BrandInfo> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BrandId,Name,Logo,keywords,Description,URL,Sequence,IsShow ");
            // Highest Sequence comes first, and brands with equal Sequence appear newest BrandId
            // first.
            strSql.Append(" FROM Js_Brand order by Sequence desc,BrandId desc");
            IList<BrandInfo> models = new List<BrandInfo>();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (rdr.Read())
                {
                    models.Add(InitData(rdr));
                }
            }
            return models;
        }
        public void Switch(int id, string type)
        {
            var model = GetModel(id);
            string sql = "";
            // The comparison ignores case; any other type value, not only "down", moves the brand
            // downward, and a null type throws at ToLower.
            if (type.ToLower() == "up")
            {
                // The strict comparison skips brands that share the current Sequence, so among
                // equal values no swap partner is found in that set.
                sql = "select BrandId,Name,Logo,keywords,Description,URL,Sequence,IsShow  FROM Js_Brand  Where Sequence>" + model.Sequence + " Order by Sequence asc limit 1";
            }
            else
            {
                sql = "select BrandId,Name,Logo,keywords,Description,URL,Sequence,IsShow  FROM Js_Brand  Where Sequence<" + model.Sequence + " Order by Sequence Desc  limit 1";
            }
            var modelChange = new BrandInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql))
            {
                if (rdr.Read())
                {
                    modelChange = InitData(rdr);
                }
            }
            // A positive BrandId shows that a neighbour row was read; an unfilled BrandInfo is
            // taken as not having a positive BrandId, so at the end of the order nothing changes.
            if (modelChange.BrandId > 0)
            {
                // The two Sequence values are exchanged: with the current brand at 10 and the
                // neighbour at 12, the neighbour is saved with 10 and the current brand with 12,
                // moving it up in GetList.
                int sequence = modelChange.Sequence;
                modelChange.Sequence = model.Sequence;
                this.Update(modelChange);
                model.Sequence = sequence;
                this.Update(model);
            }
        }
    }
}
