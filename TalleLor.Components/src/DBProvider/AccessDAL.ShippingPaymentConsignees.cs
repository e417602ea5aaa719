/*
 * Implements the Access data layer for shipping methods and their custom pricing, payment methods,
 * online-payment settings, consignee addresses, favourites and advertisements, each through
 * select, insert, update and delete statements run by AccHelper. The methods share the class
 * fields sql, dataTable, dataRows, dataRow and dataView as scratch values, so each call overwrites
 * what an earlier call left there. Inserts of shipping and payment methods read back the newest ID
 * and copy it into Orders, and the Switch methods swap Orders with a neighbour, so Orders carries
 * the display position. Several lookups load a whole table and filter it in memory with
 * DataTable.Select instead of filtering in SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// 数据操作类
	/// </summary>
	public partial class AccessDAL: IDataProvider
	{
		/// <summary>
		/// Adds a shipping method, sets its Orders to its new SendMethodID, and for a non-zero Type
		/// stores a custom pricing row keyed by that same ID. Returns true whenever the statements
		/// run without throwing.
		/// </summary>
		public bool SendMethodInsert(SendMethod sm,SendMethodCustom smc)
		{
			int count;
			
			string commandText = "Insert Into CYVORIA_SendMethod([SendMethodName], [SendMethodMoney], [SendMethodArea], [SendMethodType], [IsDefault], [IsDisabled], [Orders], [ReleaseType], [MinOrderMoney1], [ReleaseCharge], [MinOrderMoney2], [MaxCharge], [MinOrderMoney3]) values(@SendMethodName, @SendMethodMoney, @SendMethodArea, @SendMethodType, @IsDefault, @IsDisabled, @Orders, @ReleaseType, @MinOrderMoney1, @ReleaseCharge, @MinOrderMoney2, @MaxCharge, @MinOrderMoney3)";	
			// With OLE DB the @names are bound by position, not by name, so these thirteen
			// parameters must stay in the same order as the placeholders in the values list.
			OleDbParameter[] parameter=new OleDbParameter[13];
			parameter[0] = new OleDbParameter("@SendMethodName",sm.Name);
			parameter[1] = new OleDbParameter("@SendMethodMoney",sm.Money);
			parameter[2] = new OleDbParameter("@SendMethodArea",sm.Area);
			parameter[3] = new OleDbParameter("@SendMethodType",sm.Type);
			parameter[4] = new OleDbParameter("@IsDefault",sm.IsDefault);
			parameter[5] = new OleDbParameter("@IsDisabled",sm.IsDisabled);
			parameter[6] = new OleDbParameter("@Orders",sm.Orders);
			parameter[7] = new OleDbParameter("@ReleaseType",sm.ReleaseType);
			parameter[8] = new OleDbParameter("@MinOrderMoney1",sm.MinOrderMoney1);
			parameter[9] = new OleDbParameter("@ReleaseCharge",sm.ReleaseCharge);
			parameter[10] = new OleDbParameter("@MinOrderMoney2",sm.MinOrderMoney2);
			parameter[11] = new OleDbParameter("@MaxCharge",sm.MaxCharge);
			parameter[12] = new OleDbParameter("@MinOrderMoney3",sm.MinOrderMoney3);
			AccHelper.ExecuteNonQuery(commandText,parameter);

			sql = "Select Top 1 SendMethodID FROM CYVORIA_SendMethod ORDER BY SendMethodID DESC";
			// The highest SendMethodID is taken as the ID of the row just inserted; the variable
			// count holds that ID, not a row count.
			count=Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);
			// Gives the new row an Orders value equal to its ID, whatever sm.Orders held: a new ID
			// 12 ends with Orders 12.
			sql="UPDATE CYVORIA_SendMethod SET Orders = "+count+" WHERE SendMethodID = "+count;
			AccHelper.ExecuteNonQuery(sql);		
			// Only a non-zero Type gets a CYVORIA_SendMethodCustom row. With Type 0, smc is never
			// read.
			if (sm.Type != 0)
			{
				commandText="Insert Into CYVORIA_SendMethodCustom([SendMethodID], [SendMethodMoney], [SendMethodWeight], [SendMethodUnit], [SendMethodPerUnit], [SendMethodMaxMoney]) values(@SendMethodID, @SendMethodMoney, @SendMethodWeight, @SendMethodUnit, @SendMethodPerUnit, @SendMethodMaxMoney)";
				parameter=new OleDbParameter[6];
                // The custom row is linked to the method through count, the ID read back above.
                parameter[0] = new OleDbParameter("@SendMethodID", count);
				parameter[1] = new OleDbParameter("@SendMethodMoney",smc.Money);
				parameter[2] = new OleDbParameter("@SendMethodWeight",smc.Weight);
				parameter[3] = new OleDbParameter("@SendMethodUnit",smc.Unit);
				parameter[4] = new OleDbParameter("@SendMethodPerUnit",smc.PerUnit);
				parameter[5] = new OleDbParameter("@SendMethodMaxMoney",smc.MaxMoney);
				AccHelper.ExecuteNonQuery(commandText,parameter);				
			}
			return true;
		}
		/// <summary>
		/// Changes only the default and disabled flags. When sm is to become default, the first row
		/// flagged IsDefault in the table from GetSendMethod is cleared first.
		/// </summary>
		public bool SendMethodUpdate(SendMethod sm)
		{
			dataTable=GetSendMethod();
			dataRows=dataTable.Select("IsDefault = true");
			if(dataRows.Length>0)
			{
				// The first column of that default row is read as its SendMethodID; if it equals
				// sm.ID, or sm is not becoming default, nothing is cleared.
				int count=Convert.ToInt32(dataTable.Select("IsDefault = true")[0][0]);
				if(sm.IsDefault&&count!=sm.ID)
				{
					sql = "Update Cyvoria_SendMethod SET IsDefault = false WHERE SendMethodID ="+count;
					AccHelper.ExecuteNonQuery(sql);
				}
			}
			// The booleans are concatenated as True or False, which Access SQL reads as boolean
			// literals.
			sql="Update Cyvoria_SendMethod SET IsDefault="+sm.IsDefault+",IsDisabled="+sm.IsDisabled+" WHERE SendMethodID = "+sm.ID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		/// <summary>
		/// Rewrites every column of the method, then replaces its custom pricing. The old custom
		/// row is always deleted and a new one is inserted only for a non-zero Type, so changing
		/// Type to 0 drops the custom pricing.
		/// </summary>
		public bool SendMethodUpdate(SendMethod sm,SendMethodCustom smc)
		{
			string commandText = "Update Cyvoria_SendMethod Set [SendMethodName] = @SendMethodName, [SendMethodMoney] = @SendMethodMoney, [SendMethodArea] = @SendMethodArea, [SendMethodType] = @SendMethodType, [IsDefault] = @IsDefault, [IsDisabled] = @IsDisabled, [Orders] = @Orders, [ReleaseType] = @ReleaseType, [MinOrderMoney1] = @MinOrderMoney1, [ReleaseCharge] = @ReleaseCharge, [MinOrderMoney2] = @MinOrderMoney2, [MaxCharge] = @MaxCharge, [MinOrderMoney3] = @MinOrderMoney3  Where [SendMethodID] = @SendMethodID ";
			OleDbParameter[] parameter=new OleDbParameter[14];
			parameter[0]=new OleDbParameter("@SendMethodName",sm.Name);
			parameter[1]=new OleDbParameter("@SendMethodMoney",sm.Money);
			parameter[2]=new OleDbParameter("@SendMethodArea",sm.Area);
			parameter[3]=new OleDbParameter("@SendMethodType",sm.Type);
			parameter[4]=new OleDbParameter("@IsDefault",sm.IsDefault);
			parameter[5]=new OleDbParameter("@IsDisabled",sm.IsDisabled);
			parameter[6]=new OleDbParameter("@Orders",sm.Orders);
			parameter[7]=new OleDbParameter("@ReleaseType",sm.ReleaseType);
			parameter[8]=new OleDbParameter("@MinOrderMoney1",sm.MinOrderMoney1);
			parameter[9]=new OleDbParameter("@ReleaseCharge",sm.ReleaseCharge);
			parameter[10]=new OleDbParameter("@MinOrderMoney2",sm.MinOrderMoney2);
			parameter[11]=new OleDbParameter("@MaxCharge",sm.MaxCharge);
			parameter[12]=new OleDbParameter("@MinOrderMoney3",sm.MinOrderMoney3);
			// The ID comes last because it fills the final placeholder, in the WHERE clause.
			parameter[13]=new OleDbParameter("@SendMethodID",sm.ID);
			AccHelper.ExecuteNonQuery(commandText,parameter);
			sql="Delete From Cyvoria_SendMethodCustom Where SendMethodID="+sm.ID;
			AccHelper.ExecuteNonQuery(sql);
			if(sm.Type!=0)
			{
				commandText="Insert Into CYVORIA_SendMethodCustom([SendMethodID], [SendMethodMoney], [SendMethodWeight], [SendMethodUnit], [SendMethodPerUnit], [SendMethodMaxMoney]) values(@SendMethodID, @SendMethodMoney, @SendMethodWeight, @SendMethodUnit, @SendMethodPerUnit, @SendMethodMaxMoney)";
				parameter=new OleDbParameter[6];
                parameter[0] = new OleDbParameter("@SendMethodID", sm.ID);
				parameter[1] = new OleDbParameter("@SendMethodMoney",smc.Money);
				parameter[2] = new OleDbParameter("@SendMethodWeight",smc.Weight);
				parameter[3] = new OleDbParameter("@SendMethodUnit",smc.Unit);
				parameter[4] = new OleDbParameter("@SendMethodPerUnit",smc.PerUnit);
				parameter[5] = new OleDbParameter("@SendMethodMaxMoney",smc.MaxMoney);
				AccHelper.ExecuteNonQuery(commandText,parameter);
			}
			return true;
		}
		/// <summary>
		/// Deletes the method and, when the given sm has a non-zero Type, its custom pricing row;
		/// the Type tested is the one carried by sm, not the stored one.
		/// </summary>
		public bool SendMethodDelete(SendMethod sm)
		{
			sql="Delete From CYVORIA_SendMethod WHERE SendMethodID = "+sm.ID;
			AccHelper.ExecuteNonQuery(sql);
			if(sm.Type!=0)
			{
				sql="Delete From Cyvoria_SendMethodCustom WHERE SendMethodID = "+sm.ID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return true;
		}
		/// <summary>
		/// Swaps Orders with the nearest neighbour: "Up" picks the row with the largest Orders
		/// below sm.Orders, any other state the smallest above it. Example: sm.Orders 5 with
		/// neighbours 3 and 8; "Up" gives the neighbour 5 and sm 3.
		/// </summary>
		public bool SwitchSendMethod(SendMethod sm,string state) 
		{
			if(state == "Up")
				sql = "Select Top 1 * FROM CYVORIA_SendMethod Where Orders < "+sm.Orders+" Order by Orders Desc";
			else
				sql = "Select Top 1 * FROM CYVORIA_SendMethod Where Orders > "+sm.Orders+" Order by Orders Asc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			if(dataTable != null)
			{
				// The neighbour gets sm's old value first, then sm takes the neighbour's value
				// read before that update, so the two statements together exchange the values.
				sql="Update Cyvoria_SendMethod SET Orders="+sm.Orders+" WHERE SendMethodID="+dataTable.Rows[0]["SendMethodID"];
				AccHelper.ExecuteNonQuery(sql);
				sql="Update Cyvoria_SendMethod SET Orders="+dataTable.Rows[0]["Orders"]+" WHERE SendMethodID="+sm.ID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return true;
		}
		/// <summary>
		/// Returns the first row with the given ID, or null when the query returns no table.
		/// </summary>
		public DataRow GetSendMethod(int sendMethodID)
		{
			sql="SELECT * FROM CYVORIA_SendMethod where SendMethodID = "+sendMethodID;
			dataTable = AccHelper.ExecuteDataTable(sql);
			if(dataTable != null)
				dataRow = dataTable.Rows[0];
			else
				dataRow = null;
			return dataRow;
		}
		public DataRow GetSendMethodCustom(int sendMethodID)
		{
			sql = "Select * From Cyvoria_SendMethodCustom WHERE SendMethodID="+sendMethodID;
			return AccHelper.ExecuteDataRow(sql);
		}
		/// <summary>
		/// Adds a payment method and then, as for shipping methods, sets its Orders to its new
		/// PaymentID.
		/// </summary>
		public bool PaymentInsert(Payment pm)
		{
			string commandText="Insert Into Cyvoria_Payment([PayMentName], [PayMentDetail], [IsDefault], [IsDisabled], [Orders]) values(@PayMentName, @PayMentDetail, @IsDefault, @IsDisabled, @Orders)";
			OleDbParameter[] parameter=new OleDbParameter[5];
			parameter[0]=new OleDbParameter("@PayMentName",pm.Name);
			parameter[1]=new OleDbParameter("@PayMentDetail",pm.Detail);
			parameter[2]=new OleDbParameter("@IsDefault",pm.IsDefault);
			parameter[3]=new OleDbParameter("@IsDisabled",pm.IsDisabled);
			parameter[4]=new OleDbParameter("@Orders",pm.Orders);
			AccHelper.ExecuteNonQuery(commandText,parameter);

			sql = "Select Top 1 * From Cyvoria_Payment Order by PaymentID DESC";
			dataRow = AccHelper.ExecuteDataRow(sql);
			// dataRow[0] is the first column of the highest-ID row, taken as the new PaymentID and
			// used both as the Orders value and as the key.
			sql = "Update Cyvoria_Payment SET Orders="+dataRow[0]+" WHERE PaymentID="+dataRow[0];
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		/// <summary>
		/// When pm is to become default, the row currently flagged IsDefault is cleared first; if
		/// that row is pm itself it is cleared and then set again by the update below.
		/// </summary>
		public bool PaymentUpdate(Payment pm)
		{
			sql = "Select * From Cyvoria_Payment Where IsDefault = true";
			dataRow = AccHelper.ExecuteDataRow(sql);
			if(dataRow != null && pm.IsDefault)
			{
				sql = "Update Cyvoria_Payment Set IsDefault = false WHERE PaymentID="+dataRow["PaymentID"];
				AccHelper.ExecuteNonQuery(sql);
			}
			string commandText = "Update Cyvoria_Payment Set [PayMentName] = @PayMentName, [PayMentDetail] = @PayMentDetail, [IsDefault] = @IsDefault, [IsDisabled] = @IsDisabled, [Orders] = @Orders  Where [PayMentID] = @PayMentID ";
			OleDbParameter[] parameter=new OleDbParameter[6];
			parameter[0]=new OleDbParameter("@PayMentName",pm.Name);
			parameter[1]=new OleDbParameter("@PayMentDetail",pm.Detail);
			parameter[2]=new OleDbParameter("@IsDefault",pm.IsDefault);
			parameter[3]=new OleDbParameter("@IsDisabled",pm.IsDisabled);
			parameter[4]=new OleDbParameter("@Orders",pm.Orders);
			// The name differs in case from @PayMentID in the SQL, but OLE DB binds by position,
			// so this sixth parameter fills the WHERE placeholder.
			parameter[5]=new OleDbParameter("@PaymentID",pm.ID);
			AccHelper.ExecuteNonQuery(commandText,parameter);
            return true;
		}
		public bool PaymentDelete(int id)
		{
			sql = "Delete From Cyvoria_Payment WHERE PaymentID = " + id;
			AccHelper.ExecuteNonQuery(sql);
            return true;
		}
		public DataTable GetPayment()
		{
			// Rows with higher Orders come first in this list.
			sql = "Select * From CYVORIA_Payment Order BY Orders DESC";
			return AccHelper.ExecuteDataTable(sql);
		}
		public DataTable GetPayment(bool state)
		{
			// Returns only rows where IsDisabled is true, highest Orders first.
			sql = "Select * From CYVORIA_Payment Where IsDisabled = true Order BY Orders DESC";
			return AccHelper.ExecuteDataTable(sql);
		}
		public DataRow GetPayment(int paymentID)
		{
			sql = "Select * From CYVORIA_Payment WHERE PaymentID = "+paymentID;
			return AccHelper.ExecuteDataRow(sql);
		}
		/// <summary>
		/// Swaps Orders with a neighbour like SwitchSendMethod, but here "Up" picks the smallest
		/// Orders above pm.Orders; since GetPayment lists Orders descending, that moves pm one
		/// place toward the top of that list. Example: pm.Orders 4 and a neighbour at 6; after "Up"
		/// pm has 6 and the neighbour 4.
		/// </summary>
		public bool SwitchPayment(Payment pm,string state)
		{
			if(state == "Up")
				sql = "Select Top 1 * FROM CYVORIA_Payment Where Orders > "+pm.Orders+" Order by Orders Asc";
			else
				sql = "Select Top 1 * FROM CYVORIA_Payment Where Orders < "+pm.Orders+" Order by Orders Desc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			if(dataTable != null)
			{
				sql = "Update CYVORIA_Payment SET Orders="+pm.Orders+" WHERE PaymentID="+dataTable.Rows[0]["PaymentID"];
				AccHelper.ExecuteNonQuery(sql);
				sql = "Update Cyvoria_Payment SET Orders="+dataTable.Rows[0]["Orders"]+" WHERE PaymentID="+pm.ID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return true;
		}
		public DataTable GetOnlinePay()
		{
			sql="Select * From CYVORIA_OnlinePay";
			return AccHelper.ExecuteDataTable(sql);
		}
		public DataRow GetOnlinePay(int onlinePayID)
		{
			sql = "Select * From Cyvoria_OnlinePay Where OnlinePayID = "+onlinePayID;
			return AccHelper.ExecuteDataRow(sql);
		}
		public DataRow GetOnlinePay(string onlineState)
		{
			// A null state becomes an empty string and each single quote is doubled, so the value
			// stays inside the SQL string literal: it's becomes 'it''s'.
			sql="Select * From Cyvoria_OnlinePay Where OnlineState = '"+(onlineState ?? string.Empty).Replace("'","''")+"'";
			return AccHelper.ExecuteDataRow(sql);
		}
		public DataTable GetOnlinePay(bool state)
		{
			// Returns the rows flagged IsDefault.
			sql = "Select * From Cyvoria_OnlinePay Where IsDefault = true";
			return AccHelper.ExecuteDataTable(sql);
		}
		public bool OnlinePayUpdate(OnlinePay op)
		{
			// Intro, account and key go in as parameters, with null replaced by an empty string;
			// IsDefault and ID are concatenated into the text, so only these three placeholders
			// need matching, in this order.
			sql = "Update Cyvoria_OnlinePay Set OnlineIntro=@OnlineIntro,OnlineAccount=@OnlineAccount,Onlinekey = @Onlinekey,IsDefault="+op.IsDefault+" WHere OnlinePayID = "+op.ID;
			OleDbParameter[] parameter=new OleDbParameter[3];
			parameter[0]=new OleDbParameter("@OnlineIntro",op.OnlineIntro ?? string.Empty);
			parameter[1]=new OleDbParameter("@OnlineAccount",op.Account ?? string.Empty);
			parameter[2]=new OleDbParameter("@Onlinekey",op.Key ?? string.Empty);
			AccHelper.ExecuteNonQuery(sql,parameter);
            return true;
		}

		
		/// <summary>
		/// 获得记录集
		/// </summary>
		public  DataTable GetConsignee()
		{
			sql="select * from CYVORIA_Consignee ";
			// Loads every consignee; the lookups below filter this full table in memory.
			dataTable=AccHelper.ExecuteDataTable(sql);
			return dataTable;

		}

		/// <summary>
		/// Returns a view of at most the five newest addresses of one user, newest first: with 8
		/// matching rows the view holds 5, with 3 it holds 3. Returns null when the table cannot be
		/// loaded.
		/// </summary>
		public DataView GetConsigneeDataView(int userID)
		{
			dataTable=GetConsignee();
			if (dataTable !=null)
			{
				// Clone copies the columns only, so the new table starts empty and receives just
				// the rows imported below.
				DataTable newConsigneeDataTable=dataTable.Clone();
				
				//对数据库操作结果的datatable进行排序，按UserID排序
				dataRows=dataTable.Select(" UserID = "+userID," ConsigneeID desc ");
				//大于五个取前五个，少于五个取得总个数
				if(dataRows.Length<5)
				{
					listCount=dataRows.Length;
				}
				else
				{
					listCount=5;
				}
				// Rows are imported in the descending ConsigneeID order produced by the Select
				// above.
				for(int k=0;k<listCount;k++)
				{
					newConsigneeDataTable.ImportRow(dataRows[k]);
				}
				//将数据datatable按照UserID分详细显示，清楚与userID无关的数据
				dataView=newConsigneeDataTable.DefaultView;
			}
			else
			{
				dataView=null;
			}
			return dataView;
		}
		/// <summary>
		/// 通过ID查询一个收货地址信息
		/// </summary>
		public  DataRow GetConsigneeByID(int consigneeID)
		{
			// The first row with the given ConsigneeID is returned, or null when none matches or
			// the table cannot be loaded.
			dataTable=GetConsignee();
			if (dataTable !=null)
			{
				dataRows=dataTable.Select("ConsigneeID="+consigneeID);
				if (dataRows.Length>0)
				{
					dataRow=dataRows[0];
				}
				else
				{
					dataRow=null;
				}
			}
			else
			{
				dataRow=null;
			}
			return dataRow;
		}
		/// <summary>
		/// 通过收货人名称查找
		/// </summary>
		public  DataRow GetConsigneeByName(string consigneeName)
		{
			dataTable=GetConsignee();
			
			if (dataTable!=null)
			{
				// Quotes are doubled for the DataTable filter expression and null becomes an empty
				// string; the first row whose CName equals the given name is returned.
				dataRows=dataTable.Select("CName ='"+(consigneeName ?? string.Empty).Replace("'","''")+"'");
				if(dataRows.Length>0)
				{
					dataRow=dataRows[0];
				}
				else
				{
					dataRow=null;
				}
				return dataRow;
			}
			else
			{
				dataRow=null;
				return dataRow;
			}
		}
		/// <summary>
		/// 创建新收货人信息
		/// </summary>
		public bool ConsigneeInsert(Consignee c)
		{
			string commandText="Insert Into CYVORIA_Consignee([UserID], [CName], [CAddress], [CEmail], [CZipCode], [CTelephone], [JoinDate], [PayMentID], [SendMethodID]) values(@UserID, @CName, @CAddress, @CEmail, @CZipCode, @CTelephone, @JoinDate, @PayMentID, @SendMethodID)";
			OleDbParameter[] parameter=new OleDbParameter[9];
			parameter[0]=new OleDbParameter("@UserID",c.UserID);
			parameter[1]=new OleDbParameter("@CName",c.Name);
			parameter[2]=new OleDbParameter("@CAddress",c.Address);
			parameter[3]=new OleDbParameter("@CEmail",c.Email);
			parameter[4]=new OleDbParameter("@CZipCode",c.ZipCode);
			parameter[5]=new OleDbParameter("@CTelephone",c.Telephone);
			// JoinDate is passed as the text its ToString produces, not as a date value.
			parameter[6]=new OleDbParameter("@JoinDate",c.JoinDate.ToString());
			parameter[7]=new OleDbParameter("@PayMentID",c.PaymentID);
			parameter[8]=new OleDbParameter("@SendMethodID",c.SendMethodID);
			AccHelper.ExecuteNonQuery(commandText,parameter);

			// Removes the cache entry named by dataConsignee once the insert has run.
			Utility.Cache.RemoveCache(dataConsignee);

            return true;
		}
		/// <summary>
		/// The newest address of a user is the one with the highest ConsigneeID; null when the user
		/// has none or the query returns no table.
		/// </summary>
		public DataRow GetLastConsignee(int userID)
		{		
			dataTable=GetConsigneeDataTable(userID,1);
			if(dataTable==null || dataTable.Rows.Count==0)
			{
				return null;
			}
			return dataTable.Rows[0];
		}
		/// <summary>
		/// 通过数量查询特定用户数据列表
		/// </summary>
		public  DataTable GetConsigneeDataTable(int userID,int topNum)
		{
			// Rows come newest first, so topNum 1 yields only the latest address and topNum 5 the
			// latest five.
			sql="Select Top "+topNum.ToString()+" * From Cyvoria_Consignee Where UserID="+userID+" Order BY ConsigneeID DESC";
			return AccHelper.ExecuteDataTable(sql);
		}
		/// <summary>
		/// 修改收货地址信息
		/// </summary>
		public bool ConsigneeUpdate(Consignee c)
		{
			string commandText = "Update CYVORIA_Consignee Set [UserID] = @UserID, [CName] = @CName, [CAddress] = @CAddress, [CEmail] = @CEmail, [CZipCode] = @CZipCode, [CTelephone] = @CTelephone, [JoinDate] = @JoinDate, [PayMentID] = @PayMentID, [SendMethodID] = @SendMethodID  Where [ConsigneeID] = @ConsigneeID ";
			OleDbParameter[] parameter = new OleDbParameter[10];
			parameter[0] = new OleDbParameter("@UserID",c.UserID);
			parameter[1] = new OleDbParameter("@CName",c.Name);
			parameter[2] = new OleDbParameter("@CAddress",c.Address);
			parameter[3] = new OleDbParameter("@CEmail",c.Email);
			parameter[4] = new OleDbParameter("@CZipCode",c.ZipCode);
			parameter[5] = new OleDbParameter("@CTelephone",c.Telephone);
			parameter[6] = new OleDbParameter("@JoinDate",c.JoinDate.ToString());
			parameter[7] = new OleDbParameter("@PayMentID",c.PaymentID);
			parameter[8] = new OleDbParameter("@SendMethodID",c.SendMethodID);
			// ConsigneeID is last to fill the WHERE placeholder; all other columns, UserID
			// included, are overwritten.
			parameter[9] = new OleDbParameter("@ConsigneeID", c.ID);
			AccHelper.ExecuteNonQuery(commandText,parameter);
            return true;
		}
		/// <summary>
		/// 通过ID删除该记录
		/// </summary>
		public bool ConsigneeDelete(int consigneeID)
		{
			sql="Delete * from CYVORIA_Consignee where ConsigneeID="+consigneeID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}


		public DataTable GetFavorite()
		{
			sql="select * from CYVORIA_Favorite ";
			dataTable=AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}
		public DataTable GetFavoriteByUserID(int userID)
		{
			// The inner join leaves out favourites whose goods no longer exist in CYVORIA_Goods.
			sql="select g.GoodsName as GoodsName,g.MarketPrice as MarketPrice,g.MemberPrice as MemberPrice,g.GoodsID as GoodsID ,f.FavoriteID as FavoriteID ,f.UserID as UserID ,f.JoinDate as JoinDate from CYVORIA_Goods g inner join CYVORIA_Favorite f on g.GoodsID = f.GoodsID where f.UserID = "+userID;
			dataTable=AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}
		/// <summary>
		/// Loads all favourites and returns the first with the given FavoriteID, or null.
		/// </summary>
		public DataRow GetFavorite(int favoriteID)
		{
			dataTable=GetFavorite();
			if (dataTable !=null)
			{
				dataRows=dataTable.Select("FavoriteID="+favoriteID);
				if(dataRows.Length>0)
				{
					dataRow=dataRows[0];
				}
				else
				{
					dataRow=null;
				}
			}
			else
			{
				dataRow=null;
			}
			return dataRow;
		}
		/// <summary>
		/// 插入一个收藏夹
		/// </summary>
		public bool FavoriteInsert(Favorite f)
		{
			// JoinDate is written in its string form between # signs, the Access date literal
			// delimiters.
			sql=" Insert into CYVORIA_Favorite ( UserID,GoodsID,JoinDate) values ( "+f.UserID+","+f.GoodsID+",#"+f.JoinDate+"# )";
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		public bool FavoriteUpdate(Favorite f)
		{
			// Overwrites UserID, GoodsID and JoinDate of the favourite with the given FavoriteID.
			sql="update CYVORIA_Favorite set UserID = "+f.UserID+",GoodsID= "+f.GoodsID+",JoinDate=#"+f.JoinDate+"# where FavoriteID="+f.FavoriteID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		public bool FavoriteDelete(int id)
		{
			sql="Delete * from CYVORIA_Favorite where FavoriteID="+id;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		public DataTable InitAdvertisementInfo()
		{
			// Without an argument every advertisement is returned.
			return this.InitAdvertisementInfo(false);
		}
		/// <summary>
		/// 显示指定的广告
		/// </summary>
		/// <param name="isShowed">true为已显示正在进行的广告</param>
		public DataTable InitAdvertisementInfo(bool isShowed)
		{
			if(isShowed)
			{
				// Keeps rows with ShowType set whose StartTime to EndTime range includes the
				// moment the database evaluates Now.
				sql=" select * from CYVORIA_Advertisement Where ShowType = true and StartTime <= Now and EndTime >= Now";
			}
			else
			{
				sql=" select * from CYVORIA_Advertisement ";
			}
			return AccHelper.ExecuteDataTable(sql);
		}
		public void AdvertisementSwitchIsShow(int adID)
		{
			// not ShowType flips the flag inside one statement, so no prior read is needed.
			sql="update CYVORIA_Advertisement set ShowType = not ShowType Where ADID = "+adID.ToString();
			AccHelper.ExecuteNonQuery(sql);
		}
		public DataRow InitAdvertisementInfo(int id)
		{
			sql=" select * from CYVORIA_Advertisement Where ADID = "+id.ToString();
			return AccHelper.ExecuteDataRow(sql);
		}
		public DataTable InitAdvertisementInfo(string _keyFlag)
		{
			// The flag is bound as a parameter and compared with the whole stored value.
			sql=" select * from CYVORIA_Advertisement Where keyFlag = @keyFlag";
			OleDbParameter[] parms=new OleDbParameter[]
			{
				new OleDbParameter("@keyFlag",_keyFlag)
			};
			return AccHelper.ExecuteDataTable(sql,parms);
		}
		public bool AdvertisementInsert(Advertisement ad)
		{
			sql="Insert into CYVORIA_Advertisement (ADName,ImgUrl,LinkUrl,ADTitle,ShowType,ADType,ADMode,aDContent,[Config],StartTime,EndTime,KeyFlag) values(@ADName,@ImgUrl,@LinkUrl,@ADTitle,@ShowType,@ADType,@ADMode,@aDContent,@Config,@StartTime,@EndTime,@KeyFlag)";
			OleDbParameter[] parameters=new OleDbParameter[]
			{
				new OleDbParameter("@ADName",ad.Name),
				new OleDbParameter("@ImgUrl",ad.ImgUrl),
				new OleDbParameter("@LinkUrl",ad.LinkUrl),
				new OleDbParameter("@ADTitle",ad.Title),
				new OleDbParameter("@ShowType",ad.IsShow),
				new OleDbParameter("@ADType",ad.ADType),
				new OleDbParameter("@ADMode",ad.ADMode),
				new OleDbParameter("@aDContent",ad.Content),
				new OleDbParameter("@Config",ad.Config),
				new OleDbParameter("@StartTime",ad.StartTime.ToString()),
				new OleDbParameter("@EndTime",ad.EndTime.ToString()),
				new OleDbParameter("@KeyFlag",ad.KeyFlag)
			};
			// Parameter order matches the placeholder order; the start and end times go in as
			// their ToString text.
			AccHelper.ExecuteNonQuery(sql,parameters);
			return true;
		}
		public bool AdvertisementUpdate(Advertisement ad)
		{
			sql="update CYVORIA_Advertisement set ADName = @ADName ,ImgUrl = @ImgUrl ,LinkUrl = @LinkUrl ,ADTitle = @ADTitle ,ShowType = @ShowType ,ADType = @ADType ,ADMode = @ADMode ,aDContent = @aDContent ,Config = @Config ,StartTime = @StartTime ,EndTime  = @EndTime , keyFlag = @KeyFlag Where ADID = @ADID";
			OleDbParameter[] parameters=new OleDbParameter[]
			{
				new OleDbParameter("@ADName",ad.Name),
				new OleDbParameter("@ImgUrl",ad.ImgUrl),
				new OleDbParameter("@LinkUrl",ad.LinkUrl),
				new OleDbParameter("@ADTitle",ad.Title),
				new OleDbParameter("@ShowType",ad.IsShow),
				new OleDbParameter("@ADType",ad.ADType),
				new OleDbParameter("@ADMode",ad.ADMode),
				new OleDbParameter("@aDContent",ad.Content),
				new OleDbParameter("@Config",ad.Config),
				new OleDbParameter("@StartTime",ad.StartTime.ToString()),
				new OleDbParameter("@EndTime",ad.EndTime.ToString()),
				new OleDbParameter("@KeyFlag",ad.KeyFlag),
				new OleDbParameter("@ADID",ad.ID)
			};
			// @ADID is last, matching the placeholder in the WHERE clause.
			AccHelper.ExecuteNonQuery(sql,parameters);
			return true;
		}
		public bool AdvertisementDelete(int id)
		{
			// Deletes the advertisement with the given ADID; true is returned whether or not a row
			// matched.
			sql=" Delete * from CYVORIA_Advertisement where ADID = "+id.ToString();
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
	}
}
