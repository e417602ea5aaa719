/*
 * Stores and reads records in an Access database through OLE DB: uploaded file records,
 * administrator accounts, orders and their detail lines, and order statistics. Every method builds
 * its SQL text and hands it to AccHelper, either with an OleDbParameter array or with values
 * concatenated into the string. Most methods also overwrite the shared instance fields sql,
 * dataTable, dataRows and dataRow, so a result held in those fields lasts only until the next call
 * on the same instance. Placing an order writes the order header first and then one detail row per
 * cart item, with quantities, discounts and promotion prices read from cookies.
 */
namespace TalleLor.Components.DBProvider
{
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using System;
    using System.Data;
    using System.Data.OleDb;

    public partial class AccessDAL : IDataProvider
    {
        /// <summary>
        /// Inserts one file record. When isCheck is true, the insert runs only if ExistFile finds
        /// no record with the same path and name. The result is true only when exactly one row was
        /// affected, so a skipped insert returns false.
        /// </summary>
        public bool AddFile(SFile sf, bool isCheck)
        {
            bool added = false;
            bool canAdd = isCheck ? !this.ExistFile(sf) : true;
            if (canAdd)
            {
                string cmdText = "Insert Into CYVORIA_Files([FSize], [FPath], [FName], [SMName], [SMSize], [FType], [FJoinDate], [BaseFileName], [Backup], [Width], [Height]) values(@FSize, @FPath, @FName, @SMName, @SMSize, @FType, @FJoinDate, @BaseFileName, @Backup, @Width, @Height)";
                // OLE DB binds parameters by position, not by name, so the array order must match
                // the order of the placeholders in cmdText.
                OleDbParameter[] parameterValues = new OleDbParameter[11];
                parameterValues[0] = new OleDbParameter("@FSize", sf.FileSize);
                parameterValues[1] = new OleDbParameter("@FPath", sf.FilePath);
                parameterValues[2] = new OleDbParameter("@FName", sf.FileName);
                parameterValues[3] = new OleDbParameter("@SMName", sf.SmallFileName);
                parameterValues[4] = new OleDbParameter("@SMSize", sf.SmallFileSize);
                parameterValues[5] = new OleDbParameter("@FType", sf.FileType);
                // The join date is sent as text from DateTime.ToString, so the string format
                // follows the current culture.
                parameterValues[6] = new OleDbParameter("@FJoinDate", sf.JoinDate.ToString());
                parameterValues[7] = new OleDbParameter("@BaseFileName", sf.BaseFileName);
                parameterValues[8] = new OleDbParameter("@Backup", sf.Backup);
                parameterValues[9] = new OleDbParameter("@Width", sf.Width);
                parameterValues[10] = new OleDbParameter("@Height", sf.Height);
                int affected = AccHelper.ExecuteNonQuery(cmdText, parameterValues);
                added = affected == 1;
            }
            return added;
        }

        /// <summary>
        /// Deletes the admin row with the given ID. The result is true whatever the delete
        /// affected, including when no row had that ID.
        /// </summary>
        public bool AdminDelete(int id)
        {
            this.sql = "delete from CYVORIA_Admin where ID=" + id.ToString();
            AccHelper.ExecuteNonQuery(this.sql);
            return true;
        }

        /// <summary>
        /// Inserts an admin account. LastLogoutTime is always set to the current time rather than
        /// taken from ad, and the method returns true without checking the affected count.
        /// </summary>
        public bool AdminInsert(Admin ad)
        {
            string cmdText = "Insert Into CYVORIA_Admin([UserName], [UserPassword], [LastLoginIP], [LastLoginTime], [LastLogoutTime], [LoginTimes], [Authority], [State], [IsSystemAdmin]) values(@UserName, @UserPassword, @LastLoginIP, @LastLoginTime, @LastLogoutTime, @LoginTimes, @Authority, @State, @IsSystemAdmin)";
            OleDbParameter[] parameterValues = new OleDbParameter[9];
            parameterValues[0] = new OleDbParameter("@UserName", ad.Name);
            parameterValues[1] = new OleDbParameter("@UserPassword", ad.Password);
            parameterValues[2] = new OleDbParameter("@LastLoginIP", ad.LastLoginIP);
            parameterValues[3] = new OleDbParameter("@LastLoginTime", ad.LastLoginTime.ToString());
            parameterValues[4] = new OleDbParameter("@LastLogoutTime", DateTime.Now.ToString());
            parameterValues[5] = new OleDbParameter("@LoginTimes", ad.LoginTimes);
            parameterValues[6] = new OleDbParameter("@Authority", ad.AuthorityStr);
            parameterValues[7] = new OleDbParameter("@State", ad.Enabled);
            parameterValues[8] = new OleDbParameter("@IsSystemAdmin", ad.IsSystemAdmin);
            AccHelper.ExecuteNonQuery(cmdText, parameterValues);
            return true;
        }

        /// <summary>
        /// Rewrites every column of the admin row matched by ad.ID. As in AdminInsert,
        /// LastLogoutTime is replaced with the current time on each update.
        /// </summary>
        public bool AdminUpdate(Admin ad)
        {
            string cmdText = "Update CYVORIA_Admin Set [UserName] = @UserName, [UserPassword] = @UserPassword, [LastLoginIP] = @LastLoginIP, [LastLoginTime] = @LastLoginTime, [LastLogoutTime] = @LastLogoutTime, [LoginTimes] = @LoginTimes, [Authority] = @Authority, [State] = @State, [IsSystemAdmin] = @IsSystemAdmin  Where [ID] = @ID ";
            OleDbParameter[] parameterValues = new OleDbParameter[10];
            parameterValues[0] = new OleDbParameter("@UserName", ad.Name);
            parameterValues[1] = new OleDbParameter("@UserPassword", ad.Password);
            parameterValues[2] = new OleDbParameter("@LastLoginIP", ad.LastLoginIP);
            parameterValues[3] = new OleDbParameter("@LastLoginTime", ad.LastLoginTime.ToString());
            parameterValues[4] = new OleDbParameter("@LastLogoutTime", DateTime.Now.ToString());
            parameterValues[5] = new OleDbParameter("@LoginTimes", ad.LoginTimes);
            parameterValues[6] = new OleDbParameter("@Authority", ad.AuthorityStr);
            parameterValues[7] = new OleDbParameter("@State", ad.Enabled);
            parameterValues[8] = new OleDbParameter("@IsSystemAdmin", ad.IsSystemAdmin);
            // The ID comes last because it fills the final placeholder, in the WHERE clause.
            parameterValues[9] = new OleDbParameter("@ID", ad.ID);
            AccHelper.ExecuteNonQuery(cmdText, parameterValues);
            return true;
        }

        /// <summary>
        /// Reports whether an admin with this user name exists. It loads the whole admin table
        /// through GetAllAdmins and filters it in memory with DataTable.Select, so it leaves
        /// this.dataTable and this.dataRows holding that table and the match.
        /// </summary>
        public bool CheckAdminName(string name)
        {
            bool exists = false;
            this.dataTable = this.GetAllAdmins();
            if (this.dataTable != null)
            {
                this.dataRows = this.dataTable.Select("UserName='" + SqlQuote(name) + "'");
                int length = this.dataRows.Length;
                if (length > 0)
                {
                    exists = true;
                }
            }
            return exists;
        }

        /// <summary>
        /// Counts file rows in the given folder whose stored name or base name equals fileName, so
        /// a match on either column counts as existing. The scalar is compared as text, so any
        /// count other than "0" means true.
        /// </summary>
        public bool ExistFile(string filePath, string fileName)
        {
            this.sql = "select Count(*) From CYVORIA_Files Where FPath = '" + Utils.GetFilterSql(filePath) + "' and (FName = '" + Utils.GetFilterSql(fileName) + "' or BaseFileName = '" + Utils.GetFilterSql(fileName) + "' )";
            object count = AccHelper.ExecuteScalar(this.sql);
            bool exists = false;
            if (count.ToString() != "0")
            {
                exists = true;
            }
            return exists;
        }

        public bool ExistFile(SFile sf)
        {
            return this.ExistFile(sf.FilePath, sf.FileName);
        }

        /// <summary>
        /// Deletes by the record's FileID only; the other fields of sf are ignored.
        /// </summary>
        public bool FileDelete(SFile sf)
        {
            return this.FileDelete(sf.FileID);
        }

        /// <summary>
        /// Deletes the file row with this FID and returns true whatever the statement affected.
        /// </summary>
        public bool FileDelete(int fileID)
        {
            this.sql = "Delete * From CYVORIA_Files Where FID = " + fileID;
            AccHelper.ExecuteNonQuery(this.sql);
            return true;
        }

        /// <summary>
        /// Updates every column of the file row matched by sf.FileID. It returns true only when
        /// exactly one row changed, so an unknown FID gives false.
        /// </summary>
        public bool FileUpdate(SFile sf)
        {
            bool updated;
            string cmdText = "Update CYVORIA_Files Set [FSize] = @FSize, [FPath] = @FPath, [FName] = @FName, [SMName] = @SMName, [SMSize] = @SMSize, [FType] = @FType, [FJoinDate] = @FJoinDate, [BaseFileName] = @BaseFileName, [Backup] = @Backup, [Width] = @Width, [Height] = @Height  Where [FID] = @FID ";
            OleDbParameter[] parameterValues = new OleDbParameter[12];
            parameterValues[0] = new OleDbParameter("@FSize", sf.FileSize);
            parameterValues[1] = new OleDbParameter("@FPath", sf.FilePath);
            parameterValues[2] = new OleDbParameter("@FName", sf.FileName);
            parameterValues[3] = new OleDbParameter("@SMName", sf.SmallFileName);
            parameterValues[4] = new OleDbParameter("@SMSize", sf.SmallFileSize);
            parameterValues[5] = new OleDbParameter("@FType", sf.FileType);
            parameterValues[6] = new OleDbParameter("@FJoinDate", sf.JoinDate.ToString());
            parameterValues[7] = new OleDbParameter("@BaseFileName", sf.BaseFileName);
            parameterValues[8] = new OleDbParameter("@Backup", sf.Backup);
            parameterValues[9] = new OleDbParameter("@Width", sf.Width);
            parameterValues[10] = new OleDbParameter("@Height", sf.Height);
            parameterValues[11] = new OleDbParameter("@FID", sf.FileID);
            int affected = AccHelper.ExecuteNonQuery(cmdText, parameterValues);
            return (updated = affected == 1);
        }

        /// <summary>
        /// Loads the whole admin table and also leaves it in this.dataTable, which the GetAdmin
        /// overloads and CheckAdminName then filter.
        /// </summary>
        public DataTable GetAllAdmins()
        {
            this.sql = "select * from CYVORIA_Admin";
            this.dataTable = AccHelper.ExecuteDataTable(this.sql);
            return this.dataTable;
        }

        /// <summary>
        /// Returns the first admin row whose ID matches, or null when the table could not be loaded
        /// or nothing matched. The same row is also left in this.dataRow.
        /// </summary>
        public DataRow GetAdmin(int id)
        {
            this.dataTable = this.GetAllAdmins();
            if (this.dataTable != null)
            {
                this.dataRows = this.dataTable.Select("ID=" + id);
                if (this.dataRows.Length > 0)
                {
                    this.dataRow = this.dataRows[0];
                }
                else
                {
                    this.dataRow = null;
                }
            }
            else
            {
                this.dataRow = null;
            }
            return this.dataRow;
        }

        /// <summary>
        /// Same lookup as GetAdmin(int), but matched on UserName. The name passes through SqlQuote
        /// before it goes into the Select filter expression.
        /// </summary>
        public DataRow GetAdmin(string name)
        {
            this.dataTable = this.GetAllAdmins();
            if (this.dataTable != null)
            {
                this.dataRows = this.dataTable.Select("UserName='" + SqlQuote(name) + "'");
                if (this.dataRows.Length > 0)
                {
                    this.dataRow = this.dataRows[0];
                }
                else
                {
                    this.dataRow = null;
                }
            }
            else
            {
                this.dataRow = null;
            }
            return this.dataRow;
        }

        public DataRow GetFileForRow(int fileID)
        {
            this.sql = "Select * From CYVORIA_Files Where FID = " + fileID.ToString();
            return AccHelper.ExecuteDataRow(this.sql);
        }

        /// <summary>
        /// Looks up by path alone by passing a null name, which leaves the name filter out.
        /// </summary>
        public DataRow GetFileForRow(string filePath)
        {
            return this.GetFileForRow(filePath, null);
        }

        /// <summary>
        /// Starts from "Where 1 = 1" so each non-null argument can append its own " and ..."
        /// clause. When both arguments are null, no filter is added and the query spans the whole
        /// file table.
        /// </summary>
        public DataRow GetFileForRow(string filePath, string fileName)
        {
            this.sql = "Select * From CYVORIA_Files Where 1 = 1 ";
            if (filePath != null)
            {
                this.sql = this.sql + " and FPath = '" + Utils.GetFilterSql(filePath) + "'";
            }
            if (fileName != null)
            {
                this.sql = this.sql + " and FName = '" + Utils.GetFilterSql(fileName) + "'";
            }
            return AccHelper.ExecuteDataRow(this.sql);
        }

        /// <summary>
        /// Returns one row with the number of orders in state 3 (CountSucc), their summed
        /// GoodsCount (CountGoods) and their summed GoodsMoney (CountPrice).
        /// </summary>
        public DataRow GetOrderCount()
        {
            this.sql = "select count(*) as CountSucc,sum(GoodsCount) as CountGoods,sum(GoodsMoney) as CountPrice from Cyvoria_orderForm where state = 3";
            return AccHelper.ExecuteDataRow(this.sql);
        }

        /// <summary>
        /// All orders, newest OrderFormID first.
        /// </summary>
        public DataTable GetOrderForm()
        {
            this.sql = "Select * From Cyvoria_OrderForm Order BY OrderFormID DESC";
            this.dataTable = AccHelper.ExecuteDataTable(this.sql);
            return this.dataTable;
        }

        public DataRow GetOrderForm(int orderID)
        {
            this.sql = "Select * From Cyvoria_OrderForm Where OrderFormID = " + orderID.ToString();
            this.dataRow = AccHelper.ExecuteDataRow(this.sql);
            return this.dataRow;
        }

        /// <summary>
        /// Matches on the order number text instead of the numeric ID.
        /// </summary>
        public DataRow GetOrderForm(string orderNumber)
        {
            this.sql = "Select * From Cyvoria_OrderForm Where OrderFormNum = '" + SqlQuote(orderNumber) + "'";
            this.dataRow = AccHelper.ExecuteDataRow(this.sql);
            return this.dataRow;
        }

        /// <summary>
        /// Sums goods money plus shipping money for orders in the given state whose JoinDate lies
        /// between d1 and d2. The # delimiters make Access read the concatenated DateTime text as
        /// date literals.
        /// </summary>
        public decimal GetOrderFormMoney(int state, DateTime d1, DateTime d2)
        {
            decimal money = new decimal(0);
            this.sql = "Select Sum(GoodsMoney+SendMethodMoney) FROM CYVORIA_OrderForm Where state=" + state + " and joindate between #" + d1 + "# and #" + d2 + "#";
            this.dataRow = AccHelper.ExecuteDataRow(this.sql);
            // When no order matches, the Sum returns DBNull, whose ToString is an empty string, so
            // the result stays 0.
            if (this.dataRow[0].ToString() != "")
            {
                money = Convert.ToDecimal(this.dataRow[0]);
            }
            return money;
        }

        public DataTable GetOrderFormDetail(string OrderFormNum)
        {
            this.sql = "Select * FROM Cyvoria_OrderFormDetail Where OrderFormNum = '" + SqlQuote(OrderFormNum) + "'";
            return AccHelper.ExecuteDataTable(this.sql);
        }

        /// <summary>
        /// The left join keeps detail lines whose FeederID matches no goods provider; those rows
        /// have empty provider columns.
        /// </summary>
        public DataTable GetOrderFormDetailAndGoodsProvider(string OrderFormNum)
        {
            this.sql = "Select * FROM Cyvoria_OrderFormDetail as OD Left Join CYVORIA_GoodsProvider as GP On GP.ID = OD.FeederID Where OrderFormNum = '" + SqlQuote(OrderFormNum) + "'";
            return AccHelper.ExecuteDataTable(this.sql);
        }

        /// <summary>
        /// Returns up to _countList goods from orders in state 3, ranked by how many detail lines
        /// name them. A zero _year means all time, a zero _month means the whole year, and a zero
        /// _day means the whole month. _day is ignored when _month is 0.
        /// </summary>
        public DataTable GetOrderGoodsStat(int _countList, int _year, int _month, int _day)
        {
            DataTable table;
            if (_year != 0)
            {
                if (_month == 0)
                {
                    // The grouping includes MarketPrice, so one product sold at two prices shows
                    // up as two rows. count(*) counts detail lines, not quantities, and
                    // sum(MarketPrice) adds one unit price per line.
                    this.sql = "SELECT TOP " + _countList + " GoodsID, GoodsName, count(*) as [orderGoodsCount], sum(MarketPrice) as [orderGoodsMoney] FROM Cyvoria_OrderForm AS a INNER JOIN CYVORIA_OrderFormDetail AS b ON a.OrderFormNum=b.OrderFormNum WHERE a.state=3  and year(a.JoinDate)=" + _year + " GROUP BY b.GoodsID, b.GoodsName, b.MarketPrice Order by count(*) Desc";
                }
                else
                {
                    if (_day == 0)
                    {
                        this.sql = "SELECT TOP " + _countList + " GoodsID, GoodsName, count(*) as [orderGoodsCount], sum(MarketPrice) as [orderGoodsMoney] FROM Cyvoria_OrderForm AS a INNER JOIN CYVORIA_OrderFormDetail AS b ON a.OrderFormNum=b.OrderFormNum WHERE a.state=3  and year(a.JoinDate)=" + _year + " and month(a.JoinDate)=" + _month + " GROUP BY b.GoodsID, b.GoodsName, b.MarketPrice Order by count(*) Desc";
                    }
                    else
                    {
                        this.sql = "SELECT TOP " + _countList + " GoodsID, GoodsName, count(*) as [orderGoodsCount], sum(MarketPrice) as [orderGoodsMoney] FROM Cyvoria_OrderForm AS a INNER JOIN CYVORIA_OrderFormDetail AS b ON a.OrderFormNum=b.OrderFormNum WHERE a.state=3  and year(a.JoinDate)=" + _year + " and month(a.JoinDate)=" + _month + " and day(a.JoinDate)=" + _day + " GROUP BY b.GoodsID, b.GoodsName, b.MarketPrice Order by count(*) Desc";
                    }
                }
            }
            else
            {
                this.sql = "SELECT TOP " + _countList + " GoodsID, GoodsName, count(*) as [orderGoodsCount], sum(MarketPrice) as [orderGoodsMoney]  FROM Cyvoria_OrderForm AS a INNER JOIN CYVORIA_OrderFormDetail AS b ON a.OrderFormNum=b.OrderFormNum WHERE a.state=3  GROUP BY b.GoodsID, b.GoodsName, b.MarketPrice Order by count(*) Desc";
            }
            // On any database error the method calls Utils.Write(1) and returns null, so callers
            // must handle a null table.
            table = null;
            try
            {
                table = AccHelper.ExecuteDataTable(this.sql);
            }
            catch
            {
                Utils.Write(1);
            }
            return table;
        }

        /// <summary>
        /// Builds an order summary of counts and shipping and goods totals. A zero _state means
        /// orders of every state. With month and year both 0 it groups by year; with only month 0
        /// it groups the months of that year; with a nonzero month it groups the days of that year
        /// and month.
        /// </summary>
        public DataTable GetOrderStat(int _state, int year, int month)
        {
            DataTable table;
            if (_state == 0)
            {
                if (month == 0)
                {
                    if (year == 0)
                    {
                        this.sql = "SELECT (Year(JoinDate)) as [Year],Count(*) as [Count] ,Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm GROUP BY (Year(JoinDate)) Order By (Year(JoinDate)) ";
                    }
                    else
                    {
                        // In the per-month and per-day forms, Year and Month are literal values
                        // from the arguments, echoed into each row so every branch returns the
                        // same leading columns.
                        this.sql = "SELECT " + year + " as [Year],(Month(JoinDate)) as [Month],Count(*) as [Count] ,Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm Where year(JoinDate) = " + year + " GROUP BY (Month(JoinDate)) Order By (Month(JoinDate))";
                    }
                }
                else
                {
                    this.sql = "SELECT " + year + " as [Year]," + month + " as [Month],(Day(JoinDate)) as [Day],Count(*) as [Count] ,Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE year(JoinDate) = " + year + " and Month(JoinDate) = " + month + " GROUP BY (Day(JoinDate)) Order By (Day(JoinDate))";
                }
            }
            else if (month == 0)
            {
                if (year == 0)
                {
                    this.sql = "SELECT (Year(JoinDate)) as [Year],Count(*) as [Count],Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE (((Cyvoria_OrderForm.State)=" + _state.ToString() + ")) GROUP BY (Year(JoinDate)) Order By (Year(JoinDate)) ";
                }
                else
                {
                    this.sql = "SELECT " + year + " as [Year],(Month(JoinDate)) as [Month],Count(*) as [Count] ,Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE (((Cyvoria_OrderForm.State)=" + _state + " and year(JoinDate) = " + year + ")) GROUP BY (Month(JoinDate)) Order By (Month(JoinDate))";
                }
            }
            else
            {
                this.sql = "SELECT " + year + " as [Year]," + month + " as [Month],(Day(JoinDate)) as [Day],Count(*) as [Count], Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE State = " + _state + " and year(JoinDate) = " + year + " and Month(JoinDate) = " + month + " GROUP BY (Day(JoinDate)) Order By (Day(JoinDate))";
            }
            // Errors are reported through Utils.Write(1), and the method then returns null.
            table = null;
            try
            {
                table = AccHelper.ExecuteDataTable(this.sql);
            }
            catch
            {
                Utils.Write(1);
            }
            return table;
        }

        /// <summary>
        /// Returns one row of shipping and goods totals for orders in state 3. Both zeros cover all
        /// time, a year alone covers that year, and a nonzero month covers that month of the given
        /// year.
        /// </summary>
        public DataRow GetOrderSum(int year, int month)
        {
            if (month == 0)
            {
                if (year == 0)
                {
                    this.sql = "SELECT Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE (((Cyvoria_OrderForm.State)=3))";
                }
                else
                {
                    this.sql = "SELECT Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE (((Cyvoria_OrderForm.State)=3 and year(JoinDate) = " + year.ToString() + "))";
                }
            }
            else
            {
                this.sql = "SELECT Sum(SendMethodMoney) as [SendMethodMoney],Sum(GoodsMoney) as[GoodsMoney] FROM Cyvoria_OrderForm WHERE State = 3 and year(JoinDate) = " + year + " and Month(JoinDate) = " + month;
            }
            // The row stays null if the query throws; the failure is reported through
            // Utils.Write(1).
            DataRow row = null;
            try
            {
                row = AccHelper.ExecuteDataRow(this.sql);
            }
            catch
            {
                Utils.Write(1);
            }
            return row;
        }

        /// <summary>
        /// Admin-side order search. The condition starts with "1=1" so each filter can be appended
        /// with "and". State 0 and an empty Number each skip their filter.
        /// </summary>
        public DataTable OrderFormSearch(OrderForm of)
        {
            string condition = "1=1 ";
            if (of.State != 0)
            {
                condition = condition + " and State = " + of.State;
            }
            if (of.Number != "")
            {
                condition = condition + " and OrderFormNum = '" + SqlQuote(of.Number) + "'";
            }
            // The date range is applied only when both bounds are present and Utils.IsDate accepts
            // both; the trimmed strings are inserted into the # literals as given.
            if ((of.SearchStartDate != null) && (of.SearchEndDate != null) && Utils.IsDate(of.SearchStartDate) && Utils.IsDate(of.SearchEndDate))
            {
                condition = condition + " and (JoinDate >= #" + of.SearchStartDate.Trim() + "# and JoinDate<=#" + of.SearchEndDate.Trim() + "#)";
            }
            this.sql = "Select * From Cyvoria_OrderForm Where " + condition + " Order BY OrderFormID DESC";
            this.dataTable = AccHelper.ExecuteDataTable(this.sql);
            return this.dataTable;
        }

        /// <summary>
        /// Same search limited to one user's orders. Unlike the other overload, the dates are
        /// parsed with Convert.ToDateTime and written back as DateTime text, and the results have
        /// no ORDER BY.
        /// </summary>
        public DataTable OrderFormSearch(int userID, OrderForm orderForm)
        {
            string condition = " UserID = " + userID;
            if (orderForm.State != 0)
            {
                condition = condition + " and State = " + orderForm.State;
            }
            if (orderForm.Number != "")
            {
                condition = condition + " and OrderFormNum = '" + SqlQuote(orderForm.Number) + "'";
            }
            if (((orderForm.SearchStartDate != null) && (orderForm.SearchEndDate != null)) && (Utils.IsDate(orderForm.SearchStartDate) && Utils.IsDate(orderForm.SearchEndDate)))
            {
                condition = condition + " and (JoinDate >= #" + Convert.ToDateTime(orderForm.SearchStartDate.Trim()) + "# and JoinDate <= #" + Convert.ToDateTime(orderForm.SearchEndDate.Trim()) + "#)";
            }
            this.sql = "Select * FROM Cyvoria_OrderForm Where " + condition;
            this.dataTable = AccHelper.ExecuteDataTable(this.sql);
            return this.dataTable;
        }

        /// <summary>
        /// Deletes the order header by ID and then its detail lines by order number, as two
        /// separate statements, so of must carry both values. It returns true regardless of what
        /// either statement affected.
        /// </summary>
        public bool OrderFormDelete(OrderForm of)
        {
            this.sql = "Delete * From Cyvoria_OrderForm where OrderFormID = " + of.ID;
            AccHelper.ExecuteNonQuery(this.sql);
            this.sql = "Delete * From CYVORIA_OrderFormDetail Where OrderFormNum = '" + SqlQuote(of.Number) + "'";
            AccHelper.ExecuteNonQuery(this.sql);
            return true;
        }

        /// <summary>
        /// Saves an order: it inserts the header row, then loads the cart goods for goodsids and
        /// inserts one detail row per goods row. Quantity, discount and price for each row come
        /// from cookies. It returns true without checking any affected counts.
        /// </summary>
        public bool OrderFormInsert(OrderForm of, string[] goodsids)
        {
            string cmdText = "Insert Into Cyvoria_OrderForm([OrderFormNum], [UserID], [UserName], [GoodsMoney], [SendMethodMoney], [GoodsCount], [State], [SendMethodName], [PayMentName], [NeedInvoice], [InvoiceTitle], [Remark], [CName], [CAddress], [CEmail], [CZipCode], [CTelephone], [IsSuccess], [JoinDate], [PayMentType], [GCID], [UsedGCMoney], [OrderKey]) values(@OrderFormNum, @UserID, @UserName, @GoodsMoney, @SendMethodMoney, @GoodsCount, @State, @SendMethodName, @PayMentName, @NeedInvoice, @InvoiceTitle, @Remark, @CName, @CAddress, @CEmail, @CZipCode, @CTelephone, @IsSuccess, @JoinDate, @PayMentType, @GCID, @UsedGCMoney, @OrderKey)";
            OleDbParameter[] parameterValues = new OleDbParameter[] { new OleDbParameter("@OrderFormNum", of.Number), new OleDbParameter("@UserID", of.UserID), new OleDbParameter("@UserName", of.UserName), new OleDbParameter("@GoodsMoney", of.GoodsMoney), new OleDbParameter("@SendMethodMoney", of.SendMethodMoney), new OleDbParameter("@GoodsCount", of.GoodsCount), new OleDbParameter("@State", of.State), new OleDbParameter("@SendMethodName", of.SendMethodName), new OleDbParameter("@PayMentName", of.PaymentName), new OleDbParameter("@NeedInvoice", of.NeedInvoice), new OleDbParameter("@InvoiceTitle", of.InvoiceTitle), new OleDbParameter("@Remark", of.Remark), new OleDbParameter("@CName", of.CName), new OleDbParameter("@CAddress", of.CAddress), new OleDbParameter("@CEmail", of.CEmail), new OleDbParameter("@CZipCode", of.CZipCode), new OleDbParameter("@CTelephone", of.CTelephone), new OleDbParameter("@IsSuccess", of.IsSuccess), new OleDbParameter("@JoinDate", of.JoinDate.ToString()), new OleDbParameter("@PayMentType", of.PayMentType), new OleDbParameter("@GCID", of.GCID), new OleDbParameter("@UsedGCMoney", of.UsedGCMoney), 
                new OleDbParameter("@OrderKey", of.OrderKey)
             };
            // The header is written before the detail rows, which reuse of.Number to link to it.
            AccHelper.ExecuteNonQuery(cmdText, parameterValues);
            this.dataTable = TalleLor.Components.Business.Product.GetShopCartGoods(goodsids);
            string cartCookie = "ShopCart";
            string promotionCookie = "promotionGoods";
            string discountCookie = "goodsDiscount";
            foreach (DataRow row in this.dataTable.Rows)
            {
                int goodsCount;
                int discount;
                string goodsid = row["GoodsID"].ToString();
                string goodsName = row["GoodsName"].ToString();
                // A cookie named after the goods ID holds per-spec quantities. The spec is taken
                // from the last parenthesised part of the goods name, so "Tea (Green) (Large)"
                // gives "Large". When no spec cookie matches, or there is no such cookie, the
                // quantity comes from the ShopCart cookie.
                if (Cookie.GetCookieKey(goodsid) != null)
                {
                    int open = goodsName.LastIndexOf("(");
                    int close = goodsName.LastIndexOf(")");
                    // The spec is used only when the last "(" comes before the last ")".
                    // Otherwise, as with "a) b (", the whole name serves as the spec key.
                    string specName = ((open >= 0) && (close > open)) ? goodsName.Substring(open + 1, (close - open) - 1) : goodsName;
                    if (Cookie.GetCookie(goodsid, specName) != null)
                    {
                        goodsCount = Convert.ToInt32(Cookie.GetCookie(goodsid, specName));
                    }
                    else
                    {
                        goodsCount = Convert.ToInt32(Cookie.GetCookie(cartCookie, goodsid));
                    }
                }
                else
                {
                    goodsCount = Convert.ToInt32(Cookie.GetCookie(cartCookie, goodsid));
                }
                // Without a goodsDiscount entry for this goods ID, the discount defaults to 100.
                if (Cookie.GetCookie(discountCookie, goodsid) != null)
                {
                    discount = Convert.ToInt32(Cookie.GetCookie(discountCookie, goodsid));
                }
                else
                {
                    discount = 100;
                }
                string memberPrice = row["MemberPrice"].ToString();
                // A promotionGoods entry replaces the member price with the cookie value and
                // appends a fixed suffix to the stored goods name.
                if (Cookie.GetCookie(promotionCookie, goodsid) != null)
                {
                    memberPrice = Cookie.GetCookie(promotionCookie, goodsid).ToString();
                    goodsName = goodsName + " (赠品)";
                }
                cmdText = "Insert Into Cyvoria_orderFormDetail([OrderFormNum], [GoodsID], [GoodsName], [GoodsNumber], [GoodsUnit], [MarketPrice], [MemberPrice], [GoodsCount], [JoinDate], [BasePrice], [FeederID], [IsRequest], [RequestTime], [Discount]) values(@OrderFormNum, @GoodsID, @GoodsName, @GoodsNumber, @GoodsUnit, @MarketPrice, @MemberPrice, @GoodsCount, @JoinDate, @BasePrice, @FeederID, @IsRequest, @RequestTime, @Discount)";
                // Each detail row starts with IsRequest false, and both JoinDate and RequestTime
                // are set to the current time as text.
                parameterValues = new OleDbParameter[] { new OleDbParameter("@OrderFormNum", of.Number), new OleDbParameter("@GoodsID", goodsid), new OleDbParameter("@GoodsName", goodsName), new OleDbParameter("@GoodsNumber", row["GoodsNumber"].ToString()), new OleDbParameter("@GoodsUnit", row["GoodsUnit"].ToString()), new OleDbParameter("@MarketPrice", row["MarketPrice"].ToString()), new OleDbParameter("@MemberPrice", memberPrice), new OleDbParameter("@GoodsCount", goodsCount), new OleDbParameter("@JoinDate", DateTime.Now.ToString()), new OleDbParameter("@BasePrice", row["BasePrice"].ToString()), new OleDbParameter("@FeederID", row["FeederID"].ToString()), new OleDbParameter("@IsRequest", false), new OleDbParameter("@RequestTime", DateTime.Now.ToString()), new OleDbParameter("@Discount", discount) };
                AccHelper.ExecuteNonQuery(cmdText, parameterValues);
            }
            return true;
        }

        /// <summary>
        /// Changes only State, IsSuccess and OrderKey of the order with of.ID; the other columns
        /// keep their stored values.
        /// </summary>
        public bool OrderFormUpdate(OrderForm of)
        {
            this.sql = "Update Cyvoria_OrderForm Set State = " + of.State + ",IsSuccess = " + of.IsSuccess + ",orderkey='" + SqlQuote(of.OrderKey) + "' Where OrderFormID=" + of.ID;
            AccHelper.ExecuteNonQuery(this.sql);
            return true;
        }
    }
}
