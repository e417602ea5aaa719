/*
 * Reads and writes rows of the Js_EmailTemplate table in a SQLite database through the static
 * SqliteHelper, mapping each row to and from an EmailTemplateInfo. Every method builds its SQL
 * text with a StringBuilder, binds values through SQLiteParameter objects and hands both to
 * SqliteHelper, so nothing is kept between calls. Both GetModel overloads and GetList turn reader
 * rows into objects through the shared InitData, which expects every selected column by name. A
 * lookup that finds nothing yields a new EmailTemplateInfo rather than null.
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
	/// 数据访问类:EmailTemplate
	/// </summary>
	public class EmailTemplate
	{

		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.EmailTemplateInfo model)
		{
			// ID is not among the inserted columns, so model.ID plays no part in an insert.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_EmailTemplate(");
			strSql.Append("EmailSign,Name,Title,IsHtml,EmailContent,IsOn)");
			strSql.Append(" values (");
			strSql.Append("@EmailSign,@Name,@Title,@IsHtml,@EmailContent,@IsOn)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@EmailSign", DbType.String,50),
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@IsHtml", DbType.Byte,1),
					new SQLiteParameter("@EmailContent", DbType.String,4000),
					new SQLiteParameter("@IsOn", DbType.Byte,1)};
			// Each index must match the position of its parameter in the array above; the
			// placeholder names, not this order, tie values to the SQL text.
			parameters[0].Value = model.EmailSign;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Title;
			parameters[3].Value = model.IsHtml;
			parameters[4].Value = model.EmailContent;
			parameters[5].Value = model.IsOn;

			// The method returns the constant 1 whatever ExecuteNonQuery reports, so callers get
			// no row count from it.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
			return 1;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.EmailTemplateInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_EmailTemplate set ");
			strSql.Append("EmailSign=@EmailSign,");
			strSql.Append("Name=@Name,");
			strSql.Append("Title=@Title,");
			strSql.Append("IsHtml=@IsHtml,");
			strSql.Append("EmailContent=@EmailContent,");
			strSql.Append("IsOn=@IsOn");
			strSql.Append(" where ID=@ID ");
			// @ID is first in the array though last in the SQL text; binding is by name, so only
			// the indexes used below must agree with this array order.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int32,4),
					new SQLiteParameter("@EmailSign", DbType.String,50),
					new SQLiteParameter("@Name", DbType.String,100),
					new SQLiteParameter("@Title", DbType.String,200),
					new SQLiteParameter("@IsHtml", DbType.Byte,1),
					new SQLiteParameter("@EmailContent", DbType.String,4000),
					new SQLiteParameter("@IsOn", DbType.Byte,1)};
			// All six data columns are overwritten from the model, so a caller must pass a fully
			// filled object, not just the changed fields; an ID matching no row changes nothing.
			parameters[0].Value = model.ID;
			parameters[1].Value = model.EmailSign;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.Title;
			parameters[4].Value = model.IsHtml;
			parameters[5].Value = model.EmailContent;
			parameters[6].Value = model.IsOn;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_EmailTemplate ");
			strSql.Append(" where ID=@ID ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int32,4)			};
			parameters[0].Value = ID;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.EmailTemplateInfo GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,EmailSign,Name,Title,IsHtml,EmailContent,IsOn from Js_EmailTemplate ");
			strSql.Append(" where ID=@ID ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int32,4)			};
			parameters[0].Value = ID;

			// This fresh object is returned only when no row matches, so callers get a
			// default-valued instance instead of null.
			TalleLor.Model.EmailTemplateInfo model=new TalleLor.Model.EmailTemplateInfo();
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
		/// 获得数据实体
		/// </summary>
		public TalleLor.Model.EmailTemplateInfo GetModel(string emailSign)
		{

			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ID,EmailSign,Name,Title,IsHtml,EmailContent,IsOn from Js_EmailTemplate ");
			// Matches on the EmailSign column; if several templates share a sign, only the first
			// row the reader returns is mapped.
			strSql.Append(" where emailSign=@emailSign ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@emailSign", DbType.String,40)			};
			parameters[0].Value = emailSign;

			TalleLor.Model.EmailTemplateInfo model = new TalleLor.Model.EmailTemplateInfo();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (sdr.Read())
				{
					return InitData(sdr);
				}
			}
			return model;
		}
        /// <summary>
        /// 实体赋值
        /// </summary>
        private EmailTemplateInfo InitData(SQLiteDataReader sdr)
        {
            // Columns are fetched by name, so every query that feeds this method must select all
            // seven columns.
            EmailTemplateInfo model = new EmailTemplateInfo();
            model.ID = Convert.ToInt32(sdr["ID"].ToString());
            model.EmailSign = sdr["EmailSign"].ToString();
            model.Name = sdr["Name"].ToString();
            model.Title = sdr["Title"].ToString();
            // Convert.ToBoolean turns the stored number into true for any non-zero value and false
            // for zero; IsOn below is read the same way.
            model.IsHtml = Convert.ToBoolean(sdr["IsHtml"]);
            model.EmailContent = sdr["EmailContent"].ToString();
            model.IsOn = Convert.ToBoolean(sdr["IsOn"]);
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.EmailTemplateInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,EmailSign,Name,Title,IsHtml,EmailContent,IsOn ");
			strSql.Append(" FROM Js_EmailTemplate ");
			// strWhere must not be null because Trim is called on it; an empty or all-blank string
			// means no filter and every template is returned.
			if(strWhere.Trim()!="")
			{
				// The text is appended as it stands after WHERE, so it must be a complete SQL
				// condition on the table's columns, e.g. "IsOn=1" yields "... where IsOn=1".
				strSql.Append(" where "+strWhere);
			}
            IList<EmailTemplateInfo> list = new List<EmailTemplateInfo>();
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
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.EmailTemplateInfo> GetList()
		{
			// The empty condition takes the no-filter branch of GetList(string), returning all
			// templates in whatever order SQLite yields them.
			return GetList("");
		}
		#endregion  BasicMethod
	}
}
