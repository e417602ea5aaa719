/*
 * Reads and writes the Access tables behind files, article categories, articles, goods extend
 * attributes and supplier order totals, and runs schema statements (create, alter, drop table or
 * column). Each method builds a SQL string and hands it to AccHelper, then returns the raw
 * DataTable or DataRow, a PageDataSource for paged lists, or a bool. Most methods write their
 * statement into the shared sql member and their results into the dataTable and dataRow members,
 * so overlapping calls on one instance would overwrite each other's values; GoodsExtendInsert,
 * GoodsExtendUpdate and SetCarrierOrderForm use a local sql instead. Display order lives in Orders
 * columns: article and category inserts set Orders to the new row's ID, and the switch methods
 * swap Orders with the nearest neighbour. Category inserts, moves and deletes also adjust the
 * parent's Child counter, and SetCarrierOrderForm marks the same pending order lines that
 * GetCarrierTotal sums.
 */
using System;
using System.Data;
using System.Data.OleDb;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
    /// <summary>
    /// 类名：AccessDAL
    /// 功能说明：Access数据库的基础类,所有的Access数据对象均实现此类
    /// </summary>
    public partial class AccessDAL : IDataProvider
    {
        #region IDataProvider 成员

        /// <summary>
        /// 获取文件列表
        /// </summary>
        public PageDataSource GetFileList(string orderBy, string folder, bool isSplitNull, int pageSize, int currentPage)
        {
            // "Where 1 = 1" lets each optional filter below be appended as " and ..." without
            // tracking whether a Where clause already exists.
            sql = "select * From CYVORIA_Files Where 1 = 1";

            // A null folder means no path filter, so files from every path are listed. Single
            // quotes are doubled so the value stays inside the string literal, e.g. "a'b" becomes
            // 'a''b'.
            if (folder != null) sql += " and FPath = '" + folder.Replace("'", "''") + "'";
            // Rows whose FName is an empty string are dropped; rows with a NULL FName are dropped
            // as well, because a comparison with NULL is never true in the Where clause.
            if (isSplitNull)  sql += " and FName <> ''";

            // GetFilesOrderBy throws ArgumentException for null, blank or unknown sort text, so a
            // bad orderBy stops the method before the list query runs.
            sql += " Order By " + GetFilesOrderBy(orderBy);
            // The whole matching result set is loaded at once; PageDataSource receives it together
            // with the page size and page number.
            dataTable = AccHelper.ExecuteDataTable(sql);

            PageDataSource dataSource = new PageDataSource(dataTable, pageSize, currentPage);

            return dataSource;
        }

        /// <summary>
        /// 按JSS_Files表的列校验排序语句
        /// </summary>
        private string GetFilesOrderBy(string orderBy)
        {
            // Sort text is never put into the SQL as given. Each comma-separated item must name a
            // real CYVORIA_Files column, optionally followed by Asc or Desc, and is rebuilt from that.
            // For example "fname desc, FSize" becomes "[FName] Desc,[FSize]".
            if (orderBy == null || orderBy.Trim() == "") throw new ArgumentException("orderBy");

            // "1 = 0" returns no rows but still carries every column of CYVORIA_Files, which gives the
            // list of valid names.
            DataTable schema = AccHelper.ExecuteDataTable("select * From CYVORIA_Files Where 1 = 0");
            // An empty item between commas, e.g. "FName,,FSize", becomes an empty string and is
            // rejected by the token count check below.
            string[] items = orderBy.Split(',');
            string[] result = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Splitting on spaces and tabs with RemoveEmptyEntries turns "FSize   Desc" into
                // exactly two tokens.
                string[] tokens = items[i].Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Only "column" or "column direction" is allowed; "FSize Desc x" has three tokens
                // and is rejected.
                if (tokens.Length < 1 || tokens.Length > 2) throw new ArgumentException("orderBy");

                // Outer brackets are stripped, so "[FName]" and "FName" are both accepted;
                // brackets are added back when the item is rebuilt.
                string name = tokens[0].Trim('[', ']');
                // DataColumnCollection.Contains ignores case, so "fname" is found as FName.
                if (!schema.Columns.Contains(name)) throw new ArgumentException("orderBy");

                // With no direction token the item is written without Asc or Desc, leaving the
                // database's default ascending sort.
                string direction = "";
                if (tokens.Length == 2)
                {
                    if (string.Equals(tokens[1], "asc", StringComparison.OrdinalIgnoreCase)) direction = " Asc";
                    else if (string.Equals(tokens[1], "desc", StringComparison.OrdinalIgnoreCase)) direction = " Desc";
                    else throw new ArgumentException("orderBy");
                }
                // The column name is taken from the schema, not from the caller, so "fname" is
                // written back as "[FName]".
                result[i] = "[" + schema.Columns[name].ColumnName + "]" + direction;
            }
            // Items are joined with a bare comma, e.g. "[FName] Desc,[FSize]".
            return string.Join(",", result);
        }
        /// <summary>
        /// 获取文件总大小
        /// </summary>
        /// <returns>System.Double</returns>
        public double GetFilesSize()
        {
            // Each row contributes SMSize + FSize; if either value in a row is NULL the row's
            // total is NULL and Sum skips that row.
            sql = "Select Sum(SMSize + FSize) From CYVORIA_Files";
            object sizeObject = AccHelper.ExecuteScalar(sql);
            double totalSize = 0;
            // With no rows Sum yields DBNull, so the method returns 0 rather than failing in the
            // conversion.
            if (sizeObject != DBNull.Value) totalSize = System.Convert.ToDouble(sizeObject);
            return totalSize;
        }
        /// <summary>
        /// 获取图片文件中使用的路径
        /// </summary>
        /// <returns>System.Data.DataTable</returns>
        public DataTable GetImgDirectorys()
        {
            // Grouping by FPath returns each distinct path once, sorted by path.
            sql = "select FPath from CYVORIA_Files group by FPath order by fpath";
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 获取文章类别
        /// </summary>
        public DataTable GetArticleClass()
        {
            // Categories come back with the highest Orders first, which is the order the switch
            // method below works against.
            sql = "Select * From CYVORIA_ArticleClass Order by orders Desc";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 获取文章类别
        /// </summary>
        /// <param name="classID">类别编号</param>
        public DataRow GetArticleClass(int classID)
        {
            // classID is an int, so concatenation adds only digits and an optional minus sign to
            // the statement.
            sql = "Select * From Cyvoria_ArticleClass Where ClassID = " + classID;
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }

        /// <summary>
        /// 获取文章子类集合
        /// </summary>
        /// <param name="parentID">父编号</param>
        public DataTable GetArticleChildClasses(int parentID)
        {
            // Only direct children are returned; grandchildren are not reached from this query.
            sql = "Select * From Cyvoria_ArticleClass Where ParentID = " + parentID + " Order BY orders Desc";

            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 获取文章类别列表
        /// </summary>
        /// <param name="classID">类编号</param>
        /// <returns>System.Data.DataTable</returns>
        public DataTable GetArticleClassList(int classID)
        {
            // Returns the class itself together with its direct children in one table; e.g.
            // classID 5 yields row 5 and every row whose ParentID is 5.
            sql = "Select * From Cyvoria_ArticleClass Where ParentID = " + classID + " or ClassID=" + classID + " Order BY orders Desc";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 添加文章类别
        /// </summary>
        /// <param name="arc">Cyvoria_ArticleClassInfo</param>
        /// <returns>Boolean</returns>
        public bool ArticleClassInsert(NewsCategory arc)
        {
            // The Orders value passed here is temporary; it is replaced by the new ClassID once
            // the row exists.
            sql = "Insert Into CYVORIA_ArticleClass(ClassName,ParentID,Amount,Orders,IsShow,child) values(@ClassName,@ParentID,@Amount,@Orders,@IsShow,@child)";
            // OleDb binds these parameters by position, not by name, so the array order must match
            // the placeholders in the SQL; that is why "@Child" still fills "@child".
            OleDbParameter[] para = {
                                         new OleDbParameter("@ClassName",arc.Name),
                                         new OleDbParameter("@ParentID",arc.ParentID),
                                         new OleDbParameter("@Amount",arc.Amount),
                                         new OleDbParameter("@Orders",arc.Orders),
                                         new OleDbParameter("@IsShow",arc.IsShow),
                                         new OleDbParameter("@Child",arc.Child)
                                     };
            AccHelper.ExecuteNonQuery(sql, para);

            //更新顺序
            sql = "Select top 1 ClassID From CYVORIA_ArticleClass Order BY ClassID DESC";
            // The highest ClassID is read back as the row just inserted and copied into its
            // Orders, so a new class gets the largest Orders and sorts first under Orders Desc;
            // e.g. new ClassID 12 gets Orders 12.
            int i = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);
            sql = "Update CYVORIA_ArticleClass Set Orders = " + i + " Where Classid = " + i;
            AccHelper.ExecuteNonQuery(sql);

            //更新父类包含子类数目
            sql = "Update CYVORIA_ArticleClass Set Child = child + 1 Where Classid = " + arc.ParentID;

            // The parent's Child counter goes up by one; when ParentID matches no class row the
            // update changes nothing.
            AccHelper.ExecuteNonQuery(sql);

            return true;
        }


        /// <summary>
        /// 修改文章类别
        /// </summary>
        /// <param name="arc">Cyvoria_ArticleClassInfo</param>
        /// <returns>Boolean</returns>
        public bool ArticleClassUpdate(NewsCategory arc)
        {
            sql = "Select * From CYVORIA_ArticleClass Where ClassID = " + arc.ID;
            // The stored row is read before the update so its old ParentID can be compared with
            // the new one.
            dataRow = AccHelper.ExecuteDataRow(sql);

            //如果改变了父类
            if (arc.ParentID != Convert.ToInt32(dataRow["ParentID"]))
            {
                //重置旧父类的子类数
                sql = "Update CYVORIA_ArticleClass Set Child = Child - 1 Where ClassID = " + dataRow["ParentID"];

                // Runs only when the parent changes: the old parent's Child drops by one and the
                // new parent's rises by one; e.g. moving from parent 3 to parent 7 gives 3 one
                // less and 7 one more.
                AccHelper.ExecuteNonQuery(sql);

                //重置新父类的子类数
                sql = "Update CYVORIA_ArticleClass Set Child = Child + 1 Where ClassID = " + arc.ParentID;

                AccHelper.ExecuteNonQuery(sql);
            }

            // All listed columns, including Child and Orders, are overwritten with the caller's
            // values, so arc must carry the current ones.
            sql = "Update CYVORIA_ArticleClass Set ClassName = @ClassName,ParentID = @ParentID,Amount = @Amount,Orders = @Orders,IsShow = @IsShow,Child = @Child Where ClassID = @ClassID";
            // Positional binding again: @ClassID comes last to match its place in the Where
            // clause.
            OleDbParameter[] para = {
                                         new OleDbParameter("@ClassName",arc.Name),
                                         new OleDbParameter("@ParentID",arc.ParentID),
                                         new OleDbParameter("@Amount",arc.Amount),
                                         new OleDbParameter("@Orders",arc.Orders),
                                         new OleDbParameter("@IsShow",arc.IsShow),
                                         new OleDbParameter("@Child",arc.Child),
                                         new OleDbParameter("@ClassID",arc.ID)
                                     };
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }

        /// <summary>
        /// 删除文章类别
        /// </summary>
        /// <param name="arc">Cyvoria_ArticleClassInfo</param>
        /// <returns>Boolean</returns>
        public bool ArticleClassDelete(NewsCategory arc)
        {
            // The row is removed by ID alone; the parent used below comes from arc, not from the
            // deleted row.
            sql = "Delete * From CYVORIA_ArticleClass Where ClassID = " + arc.ID;
            AccHelper.ExecuteNonQuery(sql);
            //更新父类包含子类数目
            sql = "Update CYVORIA_ArticleClass Set Child = child -1 Where ClassID = " + arc.ParentID;
            // The parent's Child counter drops by one to match the removed category.
            AccHelper.ExecuteNonQuery(sql);

            return true;
        }

        /// <summary>
        /// 交换文章类别顺序
        /// </summary>
        /// <param name="arc">Cyvoria_ArticleClassInfo</param>
        /// <returns>Boolean</returns>		
        public bool ArticleClassCompositor(NewsCategory arc)
        {
            // Only the exact string "Up" moves the category up; any other value, including "up",
            // moves it down.
            if (arc.OrderState == "Up")
            {
                // Up looks for the sibling under the same parent with the next larger Orders,
                // which lists earlier under Orders Desc; e.g. Orders 5 among siblings 3, 8 and 9
                // picks 8.
                sql = "Select Top 1 * From Cyvoria_ArticleClass Where Orders >" + arc.Orders + " and ParentID = " + arc.ParentID + " Order by Orders asc";
            }
            else
            {
                // Down picks the sibling with the next smaller Orders; in the same example that is
                // 3.
                sql = "Select Top 1 * From Cyvoria_ArticleClass Where Orders < " + arc.Orders + " and ParentID = " + arc.ParentID + " Order by orders desc";
            }
            dataRow = AccHelper.ExecuteDataRow(sql);

            // With no neighbour in that direction, nothing is changed and the method still returns
            // true.
            if (dataRow != null)
            {
                // The two Orders values are swapped: this class takes the neighbour's value and
                // the neighbour takes arc.Orders, which must therefore be the stored value.
                sql = "Update Cyvoria_ArticleClass Set Orders = " + dataRow["Orders"] + " Where ClassID = " + arc.ID;
                AccHelper.ExecuteNonQuery(sql);

                sql = "Update Cyvoria_ArticleClass Set Orders = " + arc.Orders + " Where ClassID = " + dataRow["ClassID"];
                AccHelper.ExecuteNonQuery(sql);
            }

            // The result is always true; failures surface only as exceptions from AccHelper.
            return true;
        }
    
        /// <summary>
        /// 添加文章
        /// </summary>
        public bool ArticleInsert(News ar)
        {
            sql = "Insert Into CYVORIA_Article(ParentID,Title,KeyWord,Description,Content,IsTop,JoinDate,BrowseTime) values(@ParentID,@Title,@KeyWord,@Description,@Content,@IsTop,@JoinDate,@BrowseTime)";
            // JoinDate is passed as text from DateTime.ToString, so its format follows the current
            // culture. Parameter order matches the placeholders positionally.
            OleDbParameter[] para = {
                                         new OleDbParameter("@ParentID",ar.ParentID),
                                         new OleDbParameter("@Title",ar.Title),
                                         new OleDbParameter("@KeyWord",ar.Keyword),
                                         new OleDbParameter("@Description",ar.Description),
                                         new OleDbParameter("@Content",ar.Content),
                                         new OleDbParameter("@IsTop",ar.IsTop),
                                         new OleDbParameter("@JoinDate",ar.JoinDate.ToString()),
                                         new OleDbParameter("@BrowseTime",ar.BrowseTime)				  
                                         
                                         
                                     };
            AccHelper.ExecuteNonQuery(sql, para);

            // Same pattern as ArticleClassInsert: the highest ArticleID is taken as the row just
            // inserted.
            sql = "Select Top 1 ArticleID From Cyvoria_Article Order by ArticleID DESC";
            dataRow = AccHelper.ExecuteDataRow(sql);
            if (dataRow != null)
            {
                // Orders is set to the new ArticleID, so newer articles rank higher under Orders
                // DESC.
                sql = "Update Cyvoria_Article Set Orders = " + dataRow["ArticleID"] + " Where ArticleID=" + dataRow["ArticleID"];
                AccHelper.ExecuteNonQuery(sql);
            }

            return true;
        }

        /// <summary>
        /// 修改文章
        /// </summary>
        public bool ArticleUpdate(News ar)
        {
            // Orders is not part of this update; article order changes only through SwitchArticle.
            sql = "Update Cyvoria_article Set ParentID=@ParentID,Title=@Title,KeyWord=@KeyWord,Description=@Description,Content=@Content,IsTop=@IsTop,JoinDate=@JoinDate,BrowseTime=@BrowseTime Where ArticleID=@ArticleID";
            OleDbParameter[] para = {
                                         new OleDbParameter("@ParentID",ar.ParentID),
                                         new OleDbParameter("@Title",ar.Title),
                                         new OleDbParameter("@KeyWord",ar.Keyword),
                                         new OleDbParameter("@Description",ar.Description),				 
                                         new OleDbParameter("@Content",ar.Content),
                                         new OleDbParameter("@IsTop",ar.IsTop),
                                         new OleDbParameter("@JoinDate",ar.JoinDate.ToString()),
                                         new OleDbParameter("@BrowseTime",ar.BrowseTime),
                                         new OleDbParameter("@ArticleID",ar.ID)
                                     };
            // @ArticleID is last in the array because the Where clause comes after the Set list.
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }

        /// <summary>
        /// 删除文章
        /// </summary>
        public bool ArticleDelete(News ar)
        {
            // The article is removed by its ID; ar.ID is an int, so only digits enter the
            // statement.
            sql = "Delete From Cyvoria_article Where ArticleID=" + ar.ID;
            AccHelper.ExecuteNonQuery(sql);

            return true;
        }

        /// <summary>
        /// 获取文章集合
        /// </summary>
        /// <param name="title">文章标题</param>
        /// <param name="classIDStr">文章类别编号</param>
        /// <param name="pageSize">每页显示数</param>	
        /// <param name="currentPage">当前页数</param>
        /// <returns>TalleLor.Components.Utility.PageDataSource</returns>
        public PageDataSource GetArticles(string title, string classIDStr, int pageSize, int currentPage)
        {
            // Both branches build the same select; pageSize only affects the PageDataSource
            // created below.
            if (pageSize == 0)
            {
                sql = "Select * From Cyvoria_Article ";
            }
            else
            {
                sql = "Select * From Cyvoria_Article ";
            }
            if (title != null && title != "")
            {
                // Matches the title anywhere in the text through the surrounding % wildcards, with
                // single quotes doubled.
                sql += "Where Title like '%" + title.Replace("'", "''") + "%'";
            }

            if (classIDStr != null && classIDStr != "")
            {
                // Removes everything except digits, commas and minus signs; e.g. "1, 2;3" becomes
                // "1,23".
                classIDStr = System.Text.RegularExpressions.Regex.Replace(classIDStr, "[^0-9,\\-]", "");
                // Uses " and" when the title filter already opened the Where clause, otherwise
                // opens it here.
                sql += (title != null && title != "") == true ? " and ParentID in(" + classIDStr + ")" : " Where ParentID in(" + classIDStr + ")";
            }

            // IsTop ascending comes first, then Orders DESC within each IsTop value, so newer
            // articles come first in each group.
            sql += " Order by IsTop Asc,Orders DESC";


            DataTable dt = AccHelper.ExecuteDataTable(sql);

            PageDataSource dataSource = new PageDataSource(dt, pageSize, currentPage);
            // InitData is called on the source before it is returned.
            dataSource.InitData();

            return dataSource;
        }

        /// <summary>
        /// Returns the single article row for the given ID as AccHelper.ExecuteDataRow yields it.
        /// </summary>
        public DataRow GetArticle(int articleID)
        {
            sql = "Select * From Cyvoria_Article Where ArticleID = " + articleID;
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }

        /// <summary>
        /// 交换文章顺序
        /// </summary>
        public void SwitchArticle(News ar)
        {
            // Only the exact string "Up" selects the larger neighbour; anything else selects the
            // smaller one.
            if (ar.CompositorType == "Up")
            {
                // There is no ParentID filter, so the neighbour is chosen across all articles, not
                // within one category.
                sql = "Select Top 1 * From Cyvoria_Article Where Orders >" + ar.Orders + " Order by orders asc";
            }
            else
            {
                sql = "Select Top 1 * From Cyvoria_Article Where Orders < " + ar.Orders + " Order by Orders Desc";
            }
            dataRow = AccHelper.ExecuteDataRow(sql);

            if (dataRow != null)
            {
                // Swaps Orders with the neighbour; ar.Orders must hold the stored value for the
                // swap to be exact.
                sql = "Update Cyvoria_Article Set Orders = " + dataRow["Orders"] + " Where ArticleID = " + ar.ID;
                AccHelper.ExecuteNonQuery(sql);

                sql = "Update Cyvoria_Article Set Orders = " + ar.Orders + " Where ArticleID = " + dataRow["ArticleID"];
                AccHelper.ExecuteNonQuery(sql);
            }
        }

        public int[] GetShopInfo()
        {
            // The array index order is what callers read: 0 orders in State 1, 1 unreplied
            // messages, 2 comments with ShowType false, 3 and 4 the two Product counts.
            int[] infos = new int[5];

            sql = "Select Count(OrderFormID) From Cyvoria_OrderForm Where state = 1";
            // The unboxing cast needs the scalar to be a boxed Int32; any other type throws
            // InvalidCastException.
            infos[0] = (int)AccHelper.ExecuteScalar(sql);


            sql = "Select Count(leaveID) From Cyvoria_LeaveWord Where IsReply = false";
            infos[1] = (int)AccHelper.ExecuteScalar(sql);

            sql = "Select Count(commentid) From Cyvoria_comment Where ShowType = false";
            infos[2] = (int)AccHelper.ExecuteScalar(sql);

            // The last two entries come from Product rather than from SQL here.
            infos[3] = Product.GetGoodsAlertCount();

            infos[4] = Product.GetGoodsCount();

            return infos;
        }

        /// <summary>
        /// 检查是否存在相应的表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>System.Boolean</returns>
        public bool CheckHaveTable(string tableName)
        {
            // The table counts as present unless the probe query throws; any exception, whatever
            // its cause, yields false.
            bool isExists = true;

            sql = "Select Count(*) From " + tableName;

            try
            {
                AccHelper.ExecuteNonQuery(sql);
            }
            catch
            {
                isExists = false;
            }

            return isExists;
        }

        /// <summary>
        /// 建立数据库表
        /// </summary>
        /// <param name="dt">表结构和信息</param>
        /// <param name="typeName">列名，如果为null,则用dt中各列的类型.如果类型为text，则指定的列类型为text.</param>
        public bool CreateTable(System.Data.DataTable dt, string idName, string[] typeName)
        {
            // An empty TableName throws before any SQL is built.
            if (dt.TableName == "") throw new Exception("建表时未指定表名.");

            bool result = true;

            // idName becomes the first column with the Access Counter (autonumber) type; the
            // DataTable's own columns follow it.
            sql = "Create Table " + dt.TableName + "( " + idName + " Counter";
            int i = 0;
            string type_;
            foreach (DataColumn dc in dt.Columns)
            {
                type_ = null;
                // typeName entries are matched to columns by position; a null array, a shorter
                // array or a null entry falls back to the column's .NET type. E.g. {"text"} with
                // three columns makes the first text and maps the other two.
                if (typeName != null && typeName.Length >= i + 1) type_ = typeName[i];
                // Column names are inserted as they are, without brackets.
                sql += "," + dc.ColumnName + " " + GetColumnType(dc, type_) + "";
                i++;
            }
            sql += ")";
            // Errors are rethrown only when Utils.IsDebug is set. Otherwise they are swallowed and
            // false is returned.
            try
            {
                AccHelper.ExecuteNonQuery(sql);
            }
            catch
            {
                result = false;
                if (Utils.IsDebug) throw;
            }
            return result;
        }
        /// <summary>
        /// 建立数据库表
        /// </summary>
        /// <param name="dt">表结构和信息</param>
        public bool CreateTable(System.Data.DataTable dt, string idName)
        {
            // Passing null for typeName maps every column from its .NET type.
            return CreateTable(dt, idName, null);
        }


        /// <summary>
        /// 数据库修改列类型
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列名</param>
        /// <param name="type">修改的类型</param>
        /// <returns>System.Boolean</returns>
        public bool AlterTable(string tableName, string columnName, string type)
        {
            bool result;

            // No try/catch here: a failing statement throws to the caller, so true means the
            // change succeeded.
            sql = "Alter Table " + tableName + " alter Column " + columnName + " " + type;
            AccHelper.ExecuteNonQuery(sql);

            result = true;

            return result;
        }

        /// <summary>
        /// 添加一列
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="columnName">列名</param>
        /// <param name="type">长度</param>
        /// <returns>System.Boolean</returns>
        public bool AddColumnToTable(string tableName, string columnName, string type)
        {
            bool isSuccess = true;

            // Unlike AlterTable, any error is caught and reported as false.
            sql = "Alter Table " + tableName + " add Column " + columnName + " " + type + "";
            try
            {
                AccHelper.ExecuteNonQuery(sql);
            }
            catch
            {
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// 删除表中一列
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="columnName">列名</param>
        /// <param name="type">长度</param>
        /// <returns>System.Boolean</returns>
        public bool DropColumnFromTable(string tableName, string columnName, string type)
        {
            bool isSuccess = true;

            // The type text is appended after the column name in the drop statement as well.
            sql = "Alter Table " + tableName + " drop Column " + columnName + " " + type + "";
            try
            {
                AccHelper.ExecuteNonQuery(sql);
            }
            catch
            {
                isSuccess = false;
            }

            return isSuccess;
        }
        /// <summary>
        /// 删除一张表
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <returns>System.Boolean</returns>
        public bool DropTable(string tableName)
        {
            bool isSuccess = true;

            // Any error dropping the table, including a missing table, is reported as false.
            sql = "drop table " + tableName;
            try
            {
                AccHelper.ExecuteNonQuery(sql);
            }
            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Maps a column's .NET type to an Access type name: string to varchar, int and Int64 to
        /// integer, float, double and decimal to FLOAT, DateTime to dateTime, Boolean to BIT. Any
        /// other type gives an empty string.
        /// </summary>
        protected string GetColumnType(DataColumn dc, string typeName)
        {
            string columnType = "";
            if (typeName == null)
            {
                if (dc.DataType == typeof(string)) { columnType = "varchar"; }
                if (dc.DataType == typeof(int) || dc.DataType == typeof(Int64)) columnType = "integer"; ;
                if (dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal)) columnType = "FLOAT";
                if (dc.DataType == typeof(DateTime)) columnType = "dateTime";
                if (dc.DataType == typeof(Boolean)) columnType = "BIT";
            }
            else
            {
                // An explicit type name is used exactly as given, e.g. "text".
                columnType = typeName;
            }
            return columnType;
        }

        protected string GetColumnType(DataColumn dc)
        {
            return GetColumnType(dc, null);
        }
        #endregion

        #region 扩展属性操作

        public DataRow GetGoodsExtend(string name)
        {
            // The name is passed through Utils.GetFilterSql before being placed in the quoted
            // literal.
            sql = "Select * From CYVORIA_GoodsExtendExplan where Name = '" + Utils.GetFilterSql(name) + "'";
            return AccHelper.ExecuteDataRow(sql);
        }

        public DataRow GetGoodsExtend(int id)
        {
            // id is an int, so only its digits enter the statement.
            sql = "Select * From CYVORIA_GoodsExtendExplan where EID = " + id.ToString();
            return AccHelper.ExecuteDataRow(sql);
        }
        public void GoodsExtendInsert(ProductExtend goodsExtend)
        {
            // A local sql shadows the shared member, so the member keeps its previous value.
            // Column names are bracketed because names like Values would otherwise clash with SQL
            // keywords.
            string sql = "Insert Into CYVORIA_GoodsExtendExplan([FieldName],[Name],[Backup],[ValueMode],[Values],[ValueType],[DefaultValue],[searchEnabled],[textBoxLine],[Orders],[GoodsClassIDs],[IsUserOperate]) values(@FieldName,@Name,@Backup,@ValueMode,@Values,@ValueType,@DefaultValue,@searchEnabled,@textBoxLine,@Orders,@GoodsClassIDs,@IsUserOperate)";
            // Enum values are stored as ints; binding is positional, so the order must follow the
            // column list.
            OleDbParameter[] para = {
                                        new OleDbParameter("@FieldName",goodsExtend.FieldName),
                                        new OleDbParameter("@Name",goodsExtend.Name),
                                        new OleDbParameter("@Backup",goodsExtend.Backup),
                                        new OleDbParameter("@ValueMode",(int)goodsExtend.ValueMode),
                                        new OleDbParameter("@Values",goodsExtend.Values),
                                        new OleDbParameter("@ValueType",(int)goodsExtend.ValueType),
                                        new OleDbParameter("@DefaultValue",goodsExtend.DefaultValue),
                                        new OleDbParameter("@searchEnabled",goodsExtend.SearchEnabled),
                                        new OleDbParameter("@textBoxLine",goodsExtend.TextBoxLine),
                                        new OleDbParameter("@Orders",goodsExtend.Orders),
                                        new OleDbParameter("@GoodsClassIDs",goodsExtend.GoodsClassIdStr),
                                        new OleDbParameter("@IsUserOperate",goodsExtend.IsUserOperate)
                                    };
            AccHelper.ExecuteNonQuery(sql, para);
        }

        public bool SwitchGoodsExtend(ProductExtend goodsExtend, string state)
        {
            // The direction check ignores case here, and "up" picks the next smaller Orders, which
            // fits GetAllExtend's ascending Orders; e.g. Orders 5 among 2, 4 and 7 picks 4 for up
            // and 7 for down.
            if (state.ToLower() == "up")
            {
                sql = "Select Top 1 * FROM CYVORIA_GoodsExtendExplan Where Orders < " + goodsExtend.Orders + " Order by Orders Desc";
            }
            else
            {
                sql = "Select Top 1 * FROM CYVORIA_GoodsExtendExplan Where Orders > " + goodsExtend.Orders + " Order by Orders ";
            }
            dataTable = AccHelper.ExecuteDataTable(sql);

            if (dataTable != null)
            {
                // The swap is done in two updates: the neighbour takes goodsExtend.Orders and this
                // row takes the neighbour's Orders.
                sql = "Update CYVORIA_GoodsExtendExplan SET Orders=" + goodsExtend.Orders + " WHERE EID = " + dataTable.Rows[0]["EID"];
                AccHelper.ExecuteNonQuery(sql);

                sql = "Update CYVORIA_GoodsExtendExplan SET Orders = " + dataTable.Rows[0]["Orders"] + " WHERE EID = " + goodsExtend.ID;
                AccHelper.ExecuteNonQuery(sql);

                // goodsExtend.ClearCache is called only after a swap has been written.
                goodsExtend.ClearCache();
            }

            return true;
        }

        public void GoodsExtendUpdate(ProductExtend goodsExtend)
        {
            // Local sql again; @EID is last in the array to match the Where clause.
            string sql = "Update CYVORIA_GoodsExtendExplan Set [FieldName] = @FieldName, [Name] = @Name, [Backup] = @Backup, [ValueMode] = @ValueMode, [Values] = @Values, [ValueType] = @ValueType, [DefaultValue] = @DefaultValue, [searchEnabled] = @searchEnabled, [textBoxLine] = @textBoxLine, [Orders] = @Orders, [GoodsClassIDs] = @GoodsClassIDs, [IsUserOperate] = @IsUserOperate  Where [EID] = @EID ";
            OleDbParameter[] para = {
                                        new OleDbParameter("@FieldName",goodsExtend.FieldName),
                                        new OleDbParameter("@Name",goodsExtend.Name),
                                        new OleDbParameter("@Backup",goodsExtend.Backup),
                                        new OleDbParameter("@ValueMode",(int)goodsExtend.ValueMode),
                                        new OleDbParameter("@Values",goodsExtend.Values),
                                        new OleDbParameter("@ValueType",(int)goodsExtend.ValueType),
                                        new OleDbParameter("@DefaultValue",goodsExtend.DefaultValue),
                                        new OleDbParameter("@searchEnabled",goodsExtend.SearchEnabled),
                                        new OleDbParameter("@textBoxLine",goodsExtend.TextBoxLine),
                                        new OleDbParameter("@Orders",goodsExtend.Orders),
                                        new OleDbParameter("@GoodsClassIDs",goodsExtend.GoodsClassIdStr),
                                        new OleDbParameter("@IsUserOperate",goodsExtend.IsUserOperate),
                                        new OleDbParameter("@EID",goodsExtend.ID)
                                    };
            AccHelper.ExecuteNonQuery(sql, para);
        }

        public void GoodsExtendDelete(ProductExtend goodsExtend)
        {
            sql = "Delete * From CYVORIA_GoodsExtendExplan Where EID = " + goodsExtend.ID.ToString();
            // The delete is run through ExecuteScalar and its result is not used.
            AccHelper.ExecuteScalar(sql);
        }

        public DataTable GetAllExtend()
        {
            // Ascending Orders, the order SwitchGoodsExtend assumes.
            sql = "Select * From CYVORIA_GoodsExtendExplan Order By Orders";
            return AccHelper.ExecuteDataTable(sql);
        }

        public DataTable GetSearchEnabledExtend()
        {
            // Only attributes with searchEnabled set are returned, in ascending Orders.
            sql = "Select * From CYVORIA_GoodsExtendExplan Where searchEnabled = true Order By Orders";
            return AccHelper.ExecuteDataTable(sql);
        }
        #endregion

        #region 供货商统计

        /// <summary>
        /// 获取供货商总数
        /// </summary>
        /// <param name="_feederID">供货商的编号</param>
        /// <returns>System.Data.DataTable</returns>
        public DataTable GetCarrierTotal(int _feederID)
        {
            // _feederID picks the report: 0 gives only lines with no supplier, any negative value
            // gives every supplier plus the unassigned lines, and a positive value gives one
            // supplier. All cases count only lines of orders in State 3 that are not yet
            // requested, summed per supplier, goods, name and prices; e.g. two lines for the same
            // goods at the same prices with counts 2 and 3 give one row with 5.
            if (_feederID < 1)
            {
                if (_feederID == 0)
                {
                    // The fixed label is used as FeederName because FeederID 0 has no provider row
                    // to read a name from.
                    sql = "SELECT a.FeederID AS FeederID,'无供货商' AS FeederName,a.GoodsID AS GoodsID,a.GoodsName,sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice  FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum =c.OrderFormNum  and c.State=3 and a.FeederID =0 and a.IsRequest = false GROUP BY a.FeederID,a.GoodsID,a.GoodsName,a.basePrice,a.MemberPrice ORDER BY a.FeederID,  a.GoodsID, sum(a.GoodsCount),a.basePrice,a.MemberPrice";
                }
                else
                {
                    // The first select names each supplier through a correlated subquery, which
                    // gives NULL when no provider row exists; UNION then appends the FeederID 0
                    // lines under the fixed label.
                    sql = "SELECT a.FeederID AS FeederID, (select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,  a.GoodsID AS GoodsID, a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c  WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID <>0 and c.State =3 and a.IsRequest = false Group BY a.FeederID , a.GoodsID, a.GoodsName,a.basePrice,a.MemberPrice  Order BY a.FeederID , a.GoodsID, a.GoodsName UNION SELECT a.FeederID AS FeederID, '无供货商' AS FeederName, a.GoodsID  AS GoodsID, a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c  WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID =0 and c.State =3 and a.IsRequest = false Group by a.FeederID , a.GoodsID, a.GoodsName,a.basePrice,a.MemberPrice";
                }
            }
            else
            {
                // The inner join to CYVORIA_GoodsProvider means a FeederID with no provider row
                // returns no lines.
                sql = "SELECT a.FeederID AS FeederID, b.RealName AS FeederName, a.GoodsID AS GoodsID, a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice  FROM CYVORIA_OrderFormDetail AS a, CYVORIA_GoodsProvider AS b, CYVORIA_OrderForm AS c WHERE a.OrderFormNum =c.OrderFormNum  and a.FeederID =b.ID and c.State=3 and a.IsRequest = false and a.FeederID = " + _feederID.ToString() + " GROUP BY a.FeederID, b.RealName, a.GoodsID, a.GoodsName,a.basePrice,a.MemberPrice ORDER BY a.FeederID,  a.GoodsID, sum(a.GoodsCount),a.basePrice,a.MemberPrice;";
            }
            // The grouped rows are returned unpaged.
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 把供货商设置为成批定货状态
        /// </summary>
        /// <param name="_feederID">供货商编号</param>
        /// <returns>System.Boolean</returns>
        public bool SetCarrierOrderForm(int _feederID)
        {
            // -1 marks pending lines of every supplier, 0 only unassigned lines, and any other
            // value one supplier. Lines are marked only when not yet requested and their order is
            // in State 3, the same rows GetCarrierTotal sums, so they drop out of those totals
            // afterwards.
            bool result = false;
            string sql;
            if (_feederID == -1)
            {
                // RequestTime is written as a # delimited date literal from DateTime.Now.ToString,
                // so its format follows the current culture.
                sql = "Update CYVORIA_OrderFormDetail Set IsRequest =True ,RequestTime=#" + DateTime.Now.ToString() + "#  Where IsRequest = false and OrderFormNum in(select OrderFormNum From CYVORIA_OrderForm Where State = 3)";
            }
            else
            {
                if (_feederID == 0)
                {
                    sql = "Update CYVORIA_OrderFormDetail Set IsRequest =True ,RequestTime=#" + DateTime.Now.ToString() + "#  Where IsRequest = false and FeederID = 0 and OrderFormNum in(select OrderFormNum From CYVORIA_OrderForm Where State = 3)";
                }
                else
                {
                    sql = "Update CYVORIA_OrderFormDetail Set IsRequest =True ,RequestTime=#" + DateTime.Now.ToString() + "#  Where IsRequest = false and FeederID = " + _feederID.ToString() + " and OrderFormNum in(select OrderFormNum From CYVORIA_OrderForm Where State = 3) ";
                }
            }

            // True only when at least one line was marked; with nothing pending the update changes
            // no rows and the result is false.
            if (AccHelper.ExecuteNonQuery(sql) != 0)
            {
                result = true;
            }
            return result;
        }

        #endregion
    }
}
