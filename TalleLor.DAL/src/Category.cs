using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using TalleLor.Model;
using System.Collections.Generic;

namespace TalleLor.DAL
{
    /// <summary>
    /// 数据访问类:Category (商品分类, Path 形如 "0,5," 记录所有上级)
    /// </summary>
    public class Category
    {
        private const string selectStr = "select CategoryId,ParentId,Name,Keywords,Description,Path,RootId,Depth,Sequence,IsShow,Recommend,Hot,New from Js_Category ";

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(CategoryInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_Category(");
            strSql.Append("ParentId,Name,Keywords,Description,Path,RootId,Depth,Sequence,IsShow,Recommend,Hot,New)");
            strSql.Append(" values (");
            strSql.Append("@ParentId,@Name,@Keywords,@Description,@Path,@RootId,@Depth,@Sequence,@IsShow,@Recommend,@Hot,@New)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ParentId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Keywords", DbType.String,200),
					new SQLiteParameter("@Description", DbType.String,500),
					new SQLiteParameter("@Path", DbType.String,500),
					new SQLiteParameter("@RootId", DbType.Int32,4),
					new SQLiteParameter("@Depth", DbType.Int32,4),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsShow", DbType.Boolean,1),
					new SQLiteParameter("@Recommend", DbType.Boolean,1),
					new SQLiteParameter("@Hot", DbType.Boolean,1),
					new SQLiteParameter("@New", DbType.Boolean,1)};
            parameters[0].Value = model.ParentId;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Keywords;
            parameters[3].Value = model.Description;
            parameters[4].Value = model.Path;
            parameters[5].Value = model.RootId;
            parameters[6].Value = model.Depth;
            parameters[7].Value = model.Sequence;
            parameters[8].Value = model.IsShow;
            parameters[9].Value = model.Recommend;
            parameters[10].Value = model.Hot;
            parameters[11].Value = model.New;
            return DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(CategoryInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_Category set ");
            strSql.Append("ParentId=@ParentId,");
            strSql.Append("Name=@Name,");
            strSql.Append("Keywords=@Keywords,");
            strSql.Append("Description=@Description,");
            strSql.Append("Path=@Path,");
            strSql.Append("RootId=@RootId,");
            strSql.Append("Depth=@Depth,");
            strSql.Append("Sequence=@Sequence,");
            strSql.Append("IsShow=@IsShow,");
            strSql.Append("Recommend=@Recommend,");
            strSql.Append("Hot=@Hot,");
            strSql.Append("New=@New");
            strSql.Append(" where CategoryId=@CategoryId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@ParentId", DbType.Int32,4),
					new SQLiteParameter("@Name", DbType.String,50),
					new SQLiteParameter("@Keywords", DbType.String,200),
					new SQLiteParameter("@Description", DbType.String,500),
					new SQLiteParameter("@Path", DbType.String,500),
					new SQLiteParameter("@RootId", DbType.Int32,4),
					new SQLiteParameter("@Depth", DbType.Int32,4),
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@IsShow", DbType.Boolean,1),
					new SQLiteParameter("@Recommend", DbType.Boolean,1),
					new SQLiteParameter("@Hot", DbType.Boolean,1),
					new SQLiteParameter("@New", DbType.Boolean,1)};
            parameters[0].Value = model.CategoryId;
            parameters[1].Value = model.ParentId;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Keywords;
            parameters[4].Value = model.Description;
            parameters[5].Value = model.Path;
            parameters[6].Value = model.RootId;
            parameters[7].Value = model.Depth;
            parameters[8].Value = model.Sequence;
            parameters[9].Value = model.IsShow;
            parameters[10].Value = model.Recommend;
            parameters[11].Value = model.Hot;
            parameters[12].Value = model.New;
            DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据及其所有下级分类
        /// </summary>
        public void Delete(int CategoryId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Js_Category ");
            strSql.Append(" where CategoryId=@CategoryId or Path like @Path ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@Path", DbType.String,500)};
            parameters[0].Value = CategoryId;
            parameters[1].Value = "%," + CategoryId + ",%";
            DBUtility.SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体 (不存在时 CategoryId 为 0)
        /// </summary>
        public CategoryInfo GetModel(int CategoryId)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CategoryId", DbType.Int32,4)};
            parameters[0].Value = CategoryId;
            var model = new CategoryInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(selectStr + " where CategoryId=@CategoryId ", parameters))
            {
                if (rdr.Read())
                {
                    model = InitData(rdr);
                }
            }
            return model;
        }

        private CategoryInfo InitData(SQLiteDataReader sdr)
        {
            var model = new CategoryInfo();
            model.CategoryId = int.Parse(sdr["CategoryId"].ToString());
            model.ParentId = Convert.ToInt32(sdr["ParentId"] == DBNull.Value ? 0 : sdr["ParentId"]);
            model.Name = sdr["Name"].ToString();
            model.Keywords = sdr["Keywords"].ToString();
            model.Description = sdr["Description"].ToString();
            model.Path = sdr["Path"].ToString();
            model.RootId = Convert.ToInt32(sdr["RootId"] == DBNull.Value ? 0 : sdr["RootId"]);
            model.Depth = Convert.ToInt32(sdr["Depth"] == DBNull.Value ? 0 : sdr["Depth"]);
            model.Sequence = Convert.ToInt32(sdr["Sequence"] == DBNull.Value ? 0 : sdr["Sequence"]);
            model.IsShow = Convert.ToBoolean(sdr["IsShow"] == DBNull.Value ? 0 : sdr["IsShow"]);
            model.Recommend = Convert.ToBoolean(sdr["Recommend"] == DBNull.Value ? 0 : sdr["Recommend"]);
            model.Hot = Convert.ToBoolean(sdr["Hot"] == DBNull.Value ? 0 : sdr["Hot"]);
            model.New = Convert.ToBoolean(sdr["New"] == DBNull.Value ? 0 : sdr["New"]);
            return model;
        }

        private IList<CategoryInfo> Query(string sql, params SQLiteParameter[] parameters)
        {
            IList<CategoryInfo> models = new List<CategoryInfo>();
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
        /// 得到所有分类 (同级按 Sequence 从大到小)
        /// </summary>
        public IList<CategoryInfo> GetList()
        {
            return Query(selectStr + " order by Sequence desc,CategoryId asc");
        }

        /// <summary>
        /// 得到某分类的下级分类
        /// </summary>
        public IList<CategoryInfo> GetListByParentId(int parentId)
        {
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ParentId", DbType.Int32,4)};
            parameters[0].Value = parentId;
            return Query(selectStr + " where ParentId=@ParentId order by Sequence desc,CategoryId asc", parameters);
        }

        /// <summary>
        /// 与同级的上一个/下一个分类交换 Sequence
        /// </summary>
        public void Switch(int id, string type)
        {
            var model = GetModel(id);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Sequence", DbType.Int32,4),
					new SQLiteParameter("@ParentId", DbType.Int32,4)};
            parameters[0].Value = model.Sequence;
            parameters[1].Value = model.ParentId;
            string sql;
            if (type.ToLower() == "up")
            {
                sql = selectStr + " where ParentId=@ParentId and Sequence>@Sequence order by Sequence asc limit 1";
            }
            else
            {
                sql = selectStr + " where ParentId=@ParentId and Sequence<@Sequence order by Sequence desc limit 1";
            }
            var modelChange = new CategoryInfo();
            using (SQLiteDataReader rdr = DBUtility.SqliteHelper.ExecuteReader(sql, parameters))
            {
                if (rdr.Read())
                {
                    modelChange = InitData(rdr);
                }
            }
            if (modelChange.CategoryId > 0)
            {
                int sequence = modelChange.Sequence;
                modelChange.Sequence = model.Sequence;
                this.Update(modelChange);
                model.Sequence = sequence;
                this.Update(model);
            }
        }
    }
}
