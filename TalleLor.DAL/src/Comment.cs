/*
 * Stores and reads product comments in the SQLite table Js_Comment through SqliteHelper,
 * converting rows into CommentInfo objects. Add, Update and Delete send parameterized statements,
 * while GetModel and GetList read whole rows and map them with InitData. GetListSearch joins each
 * comment to its product in js_Products, filters on product fields, returns one page and reports
 * the total match count through its ref argument; it maps rows with InitDataByProduct so
 * ProductName is filled as well. The parameterless GetList, GetListByProduct and GetListByTop only
 * pass ready-made SQL tails to GetList(string).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Comment
	/// </summary>
	public class Comment
	{
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.CommentInfo model)
		{
			// CommentId is not in the column list, so its value comes from the database; the other
			// eight values, JoinDate included, are taken straight from the model and none is set
			// here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Comment(");
			strSql.Append("ProductId,UserId,Email,Content,Reply,IsShow,IsIndex,JoinDate)");
			strSql.Append(" values (");
			strSql.Append("@ProductId,@UserId,@Email,@Content,@Reply,@IsShow,@IsIndex,@JoinDate)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32),
					new SQLiteParameter("@UserId", DbType.Int32),
					new SQLiteParameter("@Email", DbType.String,50),
					new SQLiteParameter("@Content", DbType.String,1000),
					new SQLiteParameter("@Reply", DbType.String,1000),
					new SQLiteParameter("@IsShow", DbType.Boolean,1),
					new SQLiteParameter("@IsIndex", DbType.Boolean,1),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			// Each index here must match the position of its parameter in the array above.
			parameters[0].Value = model.ProductId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.Email;
			parameters[3].Value = model.Content;
			parameters[4].Value = model.Reply;
			parameters[5].Value = model.IsShow;
			parameters[6].Value = model.IsIndex;
			parameters[7].Value = model.JoinDate;

			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.CommentInfo model)
		{
			// Every column but CommentId is overwritten, so a caller changing only Reply or IsShow
			// must pass a model whose other fields are already loaded, for example one from
			// GetModel.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Comment set ");
			strSql.Append("ProductId=@ProductId,");
			strSql.Append("UserId=@UserId,");
			strSql.Append("Email=@Email,");
			strSql.Append("Content=@Content,");
			strSql.Append("Reply=@Reply,");
			strSql.Append("IsShow=@IsShow,");
			strSql.Append("IsIndex=@IsIndex,");
			strSql.Append("JoinDate=@JoinDate");
			strSql.Append(" where CommentId=@CommentId ");
			// @CommentId leads the array but ends the SQL text; placeholders bind by name, while
			// the index assignments below follow this array order.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@CommentId", DbType.Int32,4),
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@UserId", DbType.Int32,4),
					new SQLiteParameter("@Email", DbType.String,50),
					new SQLiteParameter("@Content", DbType.String,1000),
					new SQLiteParameter("@Reply", DbType.String,1000),
					new SQLiteParameter("@IsShow", DbType.Boolean,1),
					new SQLiteParameter("@IsIndex", DbType.Boolean,1),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
			parameters[0].Value = model.CommentId;
			parameters[1].Value = model.ProductId;
			parameters[2].Value = model.UserId;
			parameters[3].Value = model.Email;
			parameters[4].Value = model.Content;
			parameters[5].Value = model.Reply;
			parameters[6].Value = model.IsShow;
			parameters[7].Value = model.IsIndex;
			parameters[8].Value = model.JoinDate;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int CommentId)
		{
			
			// An id with no matching row deletes nothing, and this method reports no result either
			// way.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Comment ");
			strSql.Append(" where CommentId=@CommentId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@CommentId", DbType.Int32,4)			};
			parameters[0].Value = CommentId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.CommentInfo GetModel(int CommentId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  CommentId,ProductId,UserId,Email,Content,Reply,IsShow,IsIndex,JoinDate from Js_Comment ");
			strSql.Append(" where CommentId=@CommentId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@CommentId", DbType.Int32,4)			};
			parameters[0].Value = CommentId;

			// If no row matches, the constructor-built CommentInfo is returned instead of null.
			TalleLor.Model.CommentInfo model=new TalleLor.Model.CommentInfo();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if(sdr.Read())
				{
					model=InitData(sdr);
				}
			}
			return model;
		}
		/// <summary>
		/// Does the same mapping as InitData and also reads the product Name column, so it must
		/// only be given readers whose select includes Name, as the join in GetListSearch does.
		/// </summary>
		private TalleLor.Model.CommentInfo InitDataByProduct(SQLiteDataReader sdr)
		{
			TalleLor.Model.CommentInfo model = new TalleLor.Model.CommentInfo();
			if (sdr["CommentId"].ToString() != "")
			{
				model.CommentId = int.Parse(sdr["CommentId"].ToString());
			}
			if (sdr["ProductId"].ToString() != "")
			{
				model.ProductId = int.Parse(sdr["ProductId"].ToString());
			}
			if (sdr["UserId"].ToString() != "")
			{
				model.UserId = int.Parse(sdr["UserId"].ToString());
			}
			model.Email = sdr["Email"].ToString();
			model.Content = sdr["Content"].ToString();
			model.Reply = sdr["Reply"].ToString();
			// Either "1" or "true" in any letter case counts as true; any other non-empty value,
			// such as 0, gives false, and NULL leaves the constructor value.
			if (sdr["IsShow"].ToString() != "")
			{
				if ((sdr["IsShow"].ToString() == "1") || (sdr["IsShow"].ToString().ToLower() == "true"))
				{
					model.IsShow = true;
				}
				else
				{
					model.IsShow = false;
				}
			}
			if (sdr["IsIndex"].ToString() != "")
			{
				if ((sdr["IsIndex"].ToString() == "1") || (sdr["IsIndex"].ToString().ToLower() == "true"))
				{
					model.IsIndex = true;
				}
				else
				{
					model.IsIndex = false;
				}
			}
			// JoinDate is parsed from its string form with DateTime.Parse, which follows the
			// current culture, so the stored text must be in a form that culture can read.
			if (sdr["JoinDate"].ToString() != "")
			{
				model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
			}
			// A NULL or empty product name leaves ProductName at its constructor value.
			if (sdr["Name"].ToString() != "")
			{
				model.ProductName = sdr["Name"].ToString();
			}
			return model;
		}
		
		/// <summary>
		/// Maps the nine Js_Comment columns selected by GetModel and GetList; it reads no Name
		/// column, so ProductName stays at its constructor value.
		/// </summary>
		private TalleLor.Model.CommentInfo InitData(SQLiteDataReader sdr)
		{
			TalleLor.Model.CommentInfo model=new TalleLor.Model.CommentInfo();
			if (sdr["CommentId"].ToString() != "")
			{
				model.CommentId = int.Parse(sdr["CommentId"].ToString());
			}
			if (sdr["ProductId"].ToString() != "")
			{
				model.ProductId = int.Parse(sdr["ProductId"].ToString());
			}
			if (sdr["UserId"].ToString() != "")
			{
				model.UserId = int.Parse(sdr["UserId"].ToString());
			}
			model.Email = sdr["Email"].ToString();
			model.Content = sdr["Content"].ToString();
			model.Reply = sdr["Reply"].ToString();
			if (sdr["IsShow"].ToString() != "")
			{
				if ((sdr["IsShow"].ToString() == "1") || (sdr["IsShow"].ToString().ToLower() == "true"))
				{
					model.IsShow = true;
				}
				else
				{
					model.IsShow = false;
				}
			}
			if (sdr["IsIndex"].ToString() != "")
			{
				if ((sdr["IsIndex"].ToString() == "1") || (sdr["IsIndex"].ToString().ToLower() == "true"))
				{
					model.IsIndex = true;
				}
				else
				{
					model.IsIndex = false;
				}
			}
			if (sdr["JoinDate"].ToString() != "")
			{
				model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
			}

			
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.CommentInfo> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select CommentId,ProductId,UserId,Email,Content,Reply,IsShow,IsIndex,JoinDate ");
			strSql.Append(" FROM Js_Comment ");
	
			// strWhere is appended with no keyword or space added, so it must bring its own
			// leading space and its own Where, Order by or limit words, as the wrappers below do;
			// it must not be null, since Trim is called on it.
			if (strWhere.Trim()!="")
				strSql.Append(strWhere);

			IList<TalleLor.Model.CommentInfo> Comments = new List<TalleLor.Model.CommentInfo>();
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
			{
				while(sdr.Read())
				{
					Comments.Add(InitData(sdr));
				}
			}
			return Comments;
		}
        public IList<TalleLor.Model.CommentInfo> GetListSearch(string productName, string productNumber,int categoryId,int brandId,int page,int pageSize, ref int recordCount)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select c.CommentId,c.ProductId,c.UserId,c.Email,c.Content,c.Reply,c.IsShow,c.IsIndex,c.JoinDate,p.Name ");
            strSql.Append(" FROM Js_Comment c inner join js_Products p on c.productid = p.productid");
            // Starting with " Where 1=1 " lets every optional filter be added as " and ..."
            // without tracking whether it is the first one.
            string strWhere = " Where 1=1 ";
            // An empty string skips a text filter, but null is not equal to "", so it adds like
            // '%%', which matches every non-null value. Single quotes are doubled so that input
            // such as it's stays inside one SQL literal.
            if (productName != "")
                strWhere += " and p.Name like '%" + (productName ?? "").Replace("'", "''") + "%'";
            if (productNumber != "")
                strWhere += " and p.number like '%" + (productNumber ?? "").Replace("'", "''") + "%'";

            // Zero means no brand filter; any other id is appended as a number.
            if (brandId != 0)
                strWhere += " and p.brandId =" + brandId;
            // Keeps products in the given category or in any category whose Path contains ",id,";
            // for categoryId 5, the Path ",1,5,9," matches but ",15," does not.
            if (categoryId != 0)
                strWhere += " and CategoryId in(select CategoryId From Js_Category  where CategoryId IN (SELECT  CategoryId  FROM     Js_Category  WHERE  (Path LIKE '%," + categoryId + ",%' OR CategoryId = " + categoryId + ")))";
            // The count uses the same join and filters but runs before ordering and limit are
            // added, so recordCount is the total number of matches across all pages, not the size
            // of the returned page.
            recordCount = Convert.ToInt32(SqliteHelper.ExecuteScalar("Select count(CommentId) From Js_Comment c inner join js_Products p on c.productid = p.productid" + strWhere));
            strWhere += " Order by CommentId desc";

            // SQLite's "limit offset,count" form skips pageSize*(page-1) rows: page 3 with
            // pageSize 10 gives "limit 20,10", that is rows 21 to 30 in descending CommentId
            // order, and page 1 starts at offset 0.
            strWhere += " limit " + pageSize * (page - 1) + "," + pageSize;
            strSql.Append(strWhere);
            IList<TalleLor.Model.CommentInfo> Comments = new List<TalleLor.Model.CommentInfo>();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    // InitDataByProduct is used here because this select also returns p.Name.
                    Comments.Add(InitDataByProduct(sdr));
                }
            }
            return Comments;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TalleLor.Model.CommentInfo> GetList()
		{
			// An empty tail appends nothing, so every row is returned with no ordering imposed.
			return GetList("");
		}

        /// <summary>
        /// 获得某商品的数据列表
        /// </summary>
        public IList<TalleLor.Model.CommentInfo> GetListByProduct(int productId)
		{
            // productId is an int, so it goes into the SQL only as digits; results run from the
            // highest CommentId down.
            return GetList(" Where ProductId=" +productId+" Order by CommentId desc");
		}

        /// <summary>
        /// 获得指定前几行数据
        /// </summary>
        public IList<TalleLor.Model.CommentInfo> GetListByTop(int top)
		{
            // Returns at most top comments, those with the highest CommentIds.
            return GetList(" Order by CommentId desc limit "+top);
		}

		#endregion  BasicMethod
	}
}
