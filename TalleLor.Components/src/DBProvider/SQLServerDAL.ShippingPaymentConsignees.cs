/*
 * Reads and writes help categories, delivery methods with their custom pricing rows, payment and
 * online payment methods, consignees, favourites, advertisements and orders in SQL Server. Most
 * methods build an array of SqlParameter objects and pass it, with a stored procedure name, to the
 * class's Db helper. One procedure often serves several operations: an @Action value picks one
 * branch, and leaving @Action out picks another. The favourites methods send SQL text instead and
 * keep their results in shared members of the class (sql, dataTable, dataRows, dataRow), so each
 * call replaces what the previous call left there. The consignee insert, update and delete all
 * clear the consignee cache entry before they touch the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
    public partial class SQLServerDAL : IDataProvider
    {
        /// <summary>
        /// 切换帮助栏目的状态
        /// </summary>
        /// <param name="hc">帮助类：栏目主键ID，帮助状态（true/false），栏目排序</param>
        /// <param name="state">状态（true/false）</param>
        public bool SwitchHelpClass(HelpCategory hc, string state)
        {
            //定义帮助栏目状态切换存储过程
            string storeName = "CYVORIA_HelpClass_Update";
            // The slots are filled by index, so the array size of 4 must match the number of
            // assignments; an unfilled slot would be a null element in the array handed to Db.
            // @Action "Switch" selects the toggle branch of CYVORIA_HelpClass_Update, and state is
            // sent as the string given, for example "true", not as a bool.
            SqlParameter[] parameter = new SqlParameter[4];
            parameter[0] = new SqlParameter("@ClassID", hc.ID);  //帮助栏目编号
            parameter[1] = new SqlParameter("@State", state);    //帮助状态
            parameter[2] = new SqlParameter("@Orders", hc.Orders); //栏目排序
            parameter[3] = new SqlParameter("@Action", "Switch");  //切换操作

            // The ExecuteScalar result is discarded, and the method returns true whenever this
            // call returns without throwing; nothing read from the database decides the result.
            Db.ExecuteScalar(storeName, CommandType.StoredProcedure, parameter);

            return true;
        }

        /// <summary>
        /// 得到所有配送方式
        /// </summary>
        public DataTable GetSendMethod()
        {
            //定义查询所有发送方式的存储过程名称
            string storeName = "CYVORIA_SendMethod_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllSendMethod")
            };

            // @Action "GetAllSendMethod" picks the list branch of CYVORIA_SendMethod_Select;
            // GetSendMethod(int) and GetSendMethodCustom use the same procedure with other inputs.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 新增一种送货方式，同时添加普通送货
        /// </summary>
        public bool SendMethodInsert(SendMethod sm, SendMethodCustom smc)
        {
            //设置插入的存储过程名称
            string storeName = "CYVORIA_SendMethod_Insert";


            //设置参数
            SqlParameter[] parameter = {
				//发送方式参数
				new SqlParameter("@SendMethodID",sm.ID),
                new SqlParameter("@SendMethodName",sm.Name),
                new SqlParameter("@SendMethodMoney",sm.Money),
                new SqlParameter("@SendMethodArea",sm.Area),
                new SqlParameter("@SendMethodType",sm.Type),
                new SqlParameter("@IsDefault",sm.IsDefault),
                new SqlParameter("@IsDisabled",sm.IsDisabled),
                new SqlParameter("@Orders",sm.Orders),
                new SqlParameter("@ReleaseType",sm.ReleaseType),
                new SqlParameter("@MinOrderMoney1",sm.MinOrderMoney1),
                new SqlParameter("@ReleaseCharge",sm.ReleaseCharge),
                new SqlParameter("@MinOrderMoney2",sm.MinOrderMoney2),
                new SqlParameter("@MaxCharge",sm.MaxCharge),
                new SqlParameter("@MinOrderMoney3",sm.MinOrderMoney3),
				//普通配送方式参数
				new SqlParameter("@SID",smc.SID),
                new SqlParameter("@SendMethodMoneyB",smc.Money),
                new SqlParameter("@SendMethodWeight",smc.Weight),
                new SqlParameter("@SendMethodUnit",smc.Unit),
                new SqlParameter("@SendMethodPerUnit",smc.PerUnit),
                new SqlParameter("@SendMethodMaxMoney",smc.MaxMoney)
			};
            // Direction is set by position, so @SendMethodID must stay at index 0; marking it
            // Output lets the procedure write the new key into that parameter object. The delivery
            // method fields and the custom pricing fields from smc travel together in one
            // procedure call. Each SqlParameter(name, object) constructor infers the SQL type from
            // the .NET value it is given.
            parameter[0].Direction = ParameterDirection.Output;
            // The overload with an explicit CommandType.StoredProcedure is used here; the affected
            // count is not looked at, and true comes back once the call returns.
            Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, parameter);

            return true;
        }

        /// <summary>
        /// 更新送货方式的默认状态和可用状态
        /// </summary>
        public bool SendMethodUpdate(SendMethod sm)
        {
            //设置更新的存储过程名称
            string storeName = "CYVORIA_SendMethod_Update";

            //设置参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","SwitchIsDefault"),
                new SqlParameter("@IsDefault",sm.IsDefault),
                new SqlParameter("@IsDisabled",sm.IsDisabled),
                new SqlParameter("@SendMethodID",sm.ID)
            };
            // This shares CYVORIA_SendMethod_Update with the full edit below. @Action
            // "SwitchIsDefault" selects the branch that only touches the two flags for the given
            // key.
            Db.ExecuteNonQuery(storeName, ip);

            return true;
        }

        /// <summary>
        /// 编辑送货方式，同时编辑普通方式
        /// </summary>
        public bool SendMethodUpdate(SendMethod sm, SendMethodCustom smc)
        {
            //设置更新的存储过程名称
            string storeName = "CYVORIA_SendMethod_Update";

            //设置参数
            IDataParameter[] ip = new IDataParameter[] { 
                //发送方式参数
                new SqlParameter("@SendMethodID",sm.ID),
                new SqlParameter("@SendMethodName",sm.Name),
                new SqlParameter("@SendMethodMoney",sm.Money),
                new SqlParameter("@SendMethodArea",sm.Area),
                new SqlParameter("@SendMethodType",sm.Type),
                new SqlParameter("@IsDefault",sm.IsDefault),
                new SqlParameter("@IsDisabled",sm.IsDisabled),
                new SqlParameter("@Orders",sm.Orders),
                new SqlParameter("@ReleaseType",sm.ReleaseType),
                new SqlParameter("@MinOrderMoney1",sm.MinOrderMoney1),
                new SqlParameter("@ReleaseCharge",sm.ReleaseCharge),
                new SqlParameter("@MinOrderMoney2",sm.MinOrderMoney2),
                new SqlParameter("@MaxCharge",sm.MaxCharge),
                new SqlParameter("@MinOrderMoney3",sm.MinOrderMoney3),
                //普通配送方式参数
                new SqlParameter("@SID",smc.SID), 
                new SqlParameter("@SendMethodMoneyB",smc.Money),
                new SqlParameter("@SendMethodWeight",smc.Weight),
                new SqlParameter("@SendMethodUnit",smc.Unit),
                new SqlParameter("@SendMethodPerUnit",smc.PerUnit),
                new SqlParameter("@SendMethodMaxMoney",smc.MaxMoney)
            };
            // No @Action is sent, and that is what separates this full edit from the flag-only
            // overload on the same procedure. Here @SendMethodID is an ordinary input that names
            // the row, and @SID names the custom pricing row described by smc.
            Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip);

            return true;
        }

        /// <summary>
        /// 删除送货方式
        /// </summary>
        /// <param name="sm">送货方式</param>
        public bool SendMethodDelete(SendMethod sm)
        {
            //设置删除操作的存储过程
            string storeName = "CYVORIA_SendMethod_Delete";

            //设置参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@SendMethodID",sm.ID)
            };

            // Only the key is sent; whether the related custom pricing row is removed as well
            // depends on CYVORIA_SendMethod_Delete. True is returned whenever the call returns
            // without throwing.
            Db.ExecuteNonQuery(storeName, ip);
            return true;
        }

        /// <summary>
        /// 切换配送方式的状态
        /// </summary>
        /// <param name="sm">配送方式类：配送方式主键ID，配送状态（true/false），配送方式排序</param>
        /// <param name="state">状态（true/false）</param>
        public bool SwitchSendMethod(SendMethod sm, string state)
        {
            //定义配送方式状态切换存储过程
            string storeName = "CYVORIA_SendMethod_Update";
            // Same four-slot toggle pattern as SwitchHelpClass, sent to CYVORIA_SendMethod_Update
            // with @Action "Switch". That procedure receives three different @Action inputs from
            // this file: "Switch", "SwitchIsDefault", and none at all for the full edit.
            SqlParameter[] parameter = new SqlParameter[4];
            parameter[0] = new SqlParameter("@SendMethodID", sm.ID);  //配送方式编号
            parameter[1] = new SqlParameter("@State", state);    //配送方式状态
            parameter[2] = new SqlParameter("@Orders", sm.Orders); //配送方式排序
            parameter[3] = new SqlParameter("@Action", "Switch");  //切换操作

            Db.ExecuteScalar(storeName, CommandType.StoredProcedure, parameter);

            return true;
        }

        /// <summary>
        /// 得到一个配送方式：邮费-金额对应关系表
        /// </summary>
        public DataRow GetSendMethod(int sendMethodID)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_SendMethod_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@SendMethodID",sendMethodID)
            };
            // No @Action is passed, so CYVORIA_SendMethod_Select chooses its branch from
            // @SendMethodID alone; ExecuteDataRow hands back a single DataRow rather than a table.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 通过配送方式Id查询出其配送方式的详细设置
        /// </summary>
        public DataRow GetSendMethodCustom(int sendMethodID)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_SendMethod_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@Action","GetCustomBySMID"),
                new SqlParameter("@SendMethodID",sendMethodID)
            };
            // @Action "GetCustomBySMID" together with the delivery method key selects the custom
            // pricing settings, the fields SendMethodInsert sends from SendMethodCustom, rather
            // than the method row itself.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 新增一种支付方式
        /// </summary>
        public bool PaymentInsert(Payment pm)
        {
            //设置插入的存储过程名称
            string storeName = "CYVORIA_PayMent_Insert";

            //设置参数
            SqlParameter[] ip = {
                new SqlParameter("@PayMentID",pm.ID),
                new SqlParameter("@PayMentName",pm.Name),
                new SqlParameter("@PayMentDetail",pm.Detail),
                new SqlParameter("@IsDefault",pm.IsDefault),
                new SqlParameter("@IsDisabled",pm.IsDisabled),
                new SqlParameter("@Orders",pm.Orders)
            };
            //设置存储过程输出参数
            ip[0].Direction = ParameterDirection.Output;
            // @PayMentID at index 0 is the Output parameter, so it must stay first. Returns true
            // only when the reported affected count is exactly 1; 0 or any other count gives
            // false, unlike the delivery method writes, which return true regardless of the count.
            return Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip) == 1;
        }

        /// <summary>
        /// 编辑一种支付方式
        /// </summary>
        public bool PaymentUpdate(Payment pm)
        {
            //设置编辑更新存储过程
            string storeName = "CYVORIA_PayMent_Update";

            //设置参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@PayMentID",pm.ID),
                new SqlParameter("@PayMentName",pm.Name),
                new SqlParameter("@PayMentDetail",pm.Detail),
                new SqlParameter("@IsDefault",pm.IsDefault),
                new SqlParameter("@IsDisabled",pm.IsDisabled),
                new SqlParameter("@Orders",pm.Orders)
            };

            // Sends the same six fields as PaymentInsert, but here @PayMentID is an input that
            // names the row to change; true only for a count of exactly 1, so any other count
            // gives false.
            return Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip) == 1;
        }

        /// <summary>
        /// 删除一种支付方式
        /// </summary>
        public bool PaymentDelete(int id)
        {
            //设置删除的存储过程
            string storeName = "CYVORIA_PayMent_Delete";

            //设置参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@PaymentID",id)
            };

            // Uses the two-argument overload with no CommandType, as the other delete and select
            // calls here do; true only when a count of exactly 1 is reported.
            return Db.ExecuteNonQuery(storeName, ip) == 1;
        }

        /// <summary>
        /// 得到所有支付方式
        /// </summary>
        public DataTable GetPayment()
        {
            //定义查询所有支付方式的存储过程名称
            string storeName = "CYVORIA_PayMent_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllPayment")
            };

            // @Action "GetAllPayment" selects the full list; the other GetPayment overloads use
            // the same procedure with "GetShowed" or with a bare @PayMentID.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 通过支付方式是否可用查询所有支付方式
        /// </summary>
        /// <param name="state">支付方式可用状态（true/false）</param>
        public DataTable GetPayment(bool state)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_PayMent_Select";
            //定义参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetShowed")
            };

            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 查询得到指定的一个支付方式
        /// </summary>
        /// <param name="paymentID">支付主键ID</param>
        public DataRow GetPayment(int paymentID)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_PayMent_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@PayMentID",paymentID)
            };
            // A bare @PayMentID with no @Action selects one payment method by its key.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 切换支付方式的状态
        /// </summary>
        /// <param name="pm">支付方式类：支付方式主键ID，支付状态（true/false），支付方式排序</param>
        /// <param name="state">状态（true/false）</param>
        public bool SwitchPayment(Payment pm, string state)
        {
            //定义支付状态切换存储过程
            string storeName = "CYVORIA_PayMent_Update";
            // Fills four slots by index for the "Switch" branch of CYVORIA_PayMent_Update, which
            // PaymentUpdate calls without any @Action; state is sent as the string given, and
            // @Orders carries the current sort position.
            SqlParameter[] parameter = new SqlParameter[4];
            parameter[0] = new SqlParameter("@PaymentID", pm.ID);  //支付方式编号
            parameter[1] = new SqlParameter("@State", state);    //支付状态
            parameter[2] = new SqlParameter("@Orders", pm.Orders); //支付方式排序
            parameter[3] = new SqlParameter("@Action", "Switch");  //切换操作

            Db.ExecuteScalar(storeName, CommandType.StoredProcedure, parameter);

            return true;
        }

        /// <summary>
        /// 得到所有在线支付方式
        /// </summary>
        public DataTable GetOnlinePay()
        {
            //定义查询存储过程
            string storeName = "CYVORIA_OnlinePay_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllOnlinePay")
            };

            // @Action "GetAllOnlinePay" lists the online payment methods; the int, string and bool
            // overloads below use the same procedure with other inputs.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 通过在线支付标识查询得到指定在线支付方式的详细信息
        /// </summary>
        public DataRow GetOnlinePay(int onlinePayID)
        {
            //定义查询存储过程名称
            string storeName = "CYVORIA_OnlinePay_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@OnlinePayID",onlinePayID)
            };

            // A bare @OnlinePayID with no @Action selects a single online payment method by key.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 通过在线支付的状态标识查询单个在线支付方式
        /// </summary>
        public DataRow GetOnlinePay(string onlineState)
        {
            //定义查询储存过程
            string storeName = "CYVORIA_OnlinePay_Select";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                 new SqlParameter("@Action","ByOnlineState"),
                 new SqlParameter("@OnlineState",onlineState)
            };

            // @Action "ByOnlineState" looks up a method by the state value given, the same kind of
            // value OnlinePayUpdate stores from OnlinePay.State; ExecuteDataRow returns at most
            // one DataRow to the caller.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 通过当前在线支付方式的是否默认标识查询“是”的在线支付方式
        /// </summary>
        public DataTable GetOnlinePay(bool state)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_OnlinePay_Select";
            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@Action","GetDefault")
            };
            // @Action "GetDefault" selects its branch of the procedure; a table rather than a row
            // is returned, so callers must handle zero rows or several.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 修改在线支付方式
        /// </summary>
        public bool OnlinePayUpdate(OnlinePay op)
        {
            //定义修改的存储过程名称
            string strSql = "CYVORIA_OnlinePay_Update";
            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@OnlinePayID",op.ID),
                new SqlParameter("@OnlinePayName",op.Name),
                new SqlParameter("@OnlineIntro",op.OnlineIntro),
                new SqlParameter("@OnlineAccount",op.Account),
                new SqlParameter("@Onlinekey",op.Key),
                new SqlParameter("@OnlineState",op.State),
                new SqlParameter("@IsDefault",op.IsDefault)
            };
            // strSql holds a procedure name, not SQL text, and is run as a stored procedure.
            // @OnlinePayID names the row, and Account and Key are sent as @OnlineAccount and
            // @Onlinekey. Returns true only when the affected count is exactly 1.
            return Db.ExecuteNonQuery(strSql, CommandType.StoredProcedure, ip) == 1;
        }


        #region 收货人方法

        /// <summary>
        /// 得到所有收货人表信息
        /// </summary>
        /// <returns>返回一个DataTable</returns>
        public DataTable GetConsignee()
        {
            //定义查询存储过程
            string storeName = "CYVORIA_Consignee_Select";

            //定义查询的参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllConsignee")   //表示获取所有收货人
            };

            // @Action "GetAllConsignee" sends no user filter, so the rows are not limited to one
            // user.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 根据用户编号获取收货人信息
        /// </summary>
        /// <param name="userID">用户编号</param>
        public DataView GetConsigneeDataView(int userID)
        {
            var dtResult = new DataTable();
            //定义查询存储过程
            const string storeName = "CYVORIA_Consignee_Select";

            //定义查询的参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetConsigneeByUserID"),   //表示通过用户编号获取收货人信息
                new SqlParameter("@UserID",userID)   //用户编号
            };
            // Same GetConsigneeByUserID branch that GetConsigneeDataTable uses, but without
            // @TopNumber.
            dtResult = Db.ExecuteDataTable(storeName, ip);
            // A null result is replaced by an empty table, so the returned DataView is never null;
            // callers can bind it or read Count (0) without a null check.
            if (dtResult == null) dtResult = new DataTable();
            // DefaultView is a live view over dtResult, so a Sort or RowFilter the caller sets
            // acts on this table's rows.
            var dView = dtResult.DefaultView;
            return dView;

        }

        /// <summary>
        /// 根据收货人标识获取收货人信息
        /// </summary>
        /// <param name="consigneeID">收货人标识</param>
        public DataRow GetConsigneeByID(int consigneeID)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_Consignee_Select";

            //定义查询的参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@ConsigneeID",consigneeID)   
            };

            // Only @ConsigneeID is sent, with no @Action, so the procedure selects the consignee
            // by key alone.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 根据收货人姓名获取收货人信息
        /// </summary>
        /// <param name="consigneeName">收货人姓名</param>
        public DataRow GetConsigneeByName(string consigneeName)
        {
            //定义查询存储过程
            string storeName = "CYVORIA_Consignee_Select";

            //定义查询的参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetConsigneeByUserName"),   //表示通过用户名获取收货人信息
                new SqlParameter("@CName",consigneeName)   //收货人姓名
            };

            // @Action "GetConsigneeByUserName" is paired with @CName, the consignee's own name; at
            // most one DataRow comes back, even when several consignees share that name.
            return Db.ExecuteDataRow(storeName, ip);
        }

        /// <summary>
        /// 新增收货人信息
        /// </summary>
        public bool ConsigneeInsert(Consignee c)
        {
            // The cache entry keyed by dataConsignee is removed before the insert runs, so it is
            // cleared even if the database call below throws.
            Cache.RemoveCache(dataConsignee);
            //存储过程名称
            string storeName = "CYVORIA_Consignee_Insert";

            //存储过程参数
            SqlParameter[] ip = new SqlParameter[] { 
                new SqlParameter("@ConsigneeID",c.ID),
                new SqlParameter("@UserID",c.UserID),
                new SqlParameter("@CName",c.Name),
                new SqlParameter("@CAddress",c.Address),
                new SqlParameter("@CEmail",c.Email),
                new SqlParameter("@CZipCode",c.ZipCode),
                new SqlParameter("@CTelephone",c.Telephone),
                new SqlParameter("@JoinDate",c.JoinDate),
                new SqlParameter("@PayMentID",c.PaymentID),
                new SqlParameter("@SendMethodID",c.SendMethodID)

            };
            //设置该参数为输出参数
            ip[0].Direction = ParameterDirection.Output;
            // @ConsigneeID at index 0 is the Output parameter and must stay first. The row also
            // stores the chosen PaymentID and SendMethodID, which then come back in the row
            // GetLastConsignee returns. True only for an affected count of exactly 1.
            return Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip) == 1;
        }

        /// <summary>
        /// 获取代表指定用户名的收货人的最上次消费时收到的收货人的地址及支付方式，使用前先判断收货人表中是否存在此用户的收货地址信息
        /// </summary>
        /// <returns>返回一个DataRow</returns>
        public DataRow GetLastConsignee(int userID)
        {
            //取出最后一个消费时的收货人信息
            dataTable = this.GetConsigneeDataTable(userID, 1);
            // GetConsigneeDataTable(userID, 1) sends @TopNumber 1 to the GetConsigneeByUserID
            // branch, asking for one row, and the result is stored in the shared dataTable member,
            // replacing whatever another method left there. A null table or zero rows gives null,
            // so callers must check for null before reading columns.
            DataRow consignee = null;
            //如果dataTable的行数大于0
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                //取出收货人信息
                consignee = dataTable.Rows[0];
            }
            return consignee;
        }

        /// <summary>
        /// 得到指定的当前用户收货人地址
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="topNum">指定的收货人数量</param>
        public DataTable GetConsigneeDataTable(int userID, int topNum)
        {
            //指定存储过程名称
            string storeName = "CYVORIA_Consignee_Select";
            //指定参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@Action","GetConsigneeByUserID"),
                new SqlParameter("@UserID",userID),
                new SqlParameter("@TopNumber",topNum)
            };

            // Same branch as GetConsigneeDataView plus @TopNumber; for example, topNum 1 is what
            // GetLastConsignee passes. The table is returned as is, and callers in this file check
            // it for null.
            return Db.ExecuteDataTable(storeName, ip);
        }

        /// <summary>
        /// 更改收货人信息
        /// </summary>
        public bool ConsigneeUpdate(Consignee c)
        {
            // Clears the consignee cache before the update, as ConsigneeInsert does. Here
            // @ConsigneeID is an input that names the row, and any affected count other than 1
            // gives false.
            Cache.RemoveCache(dataConsignee);
            //存储过程名称
            string storeName = "CYVORIA_Consignee_Update";

            //存储过程参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@ConsigneeID",c.ID),
                new SqlParameter("@UserID",c.UserID),
                new SqlParameter("@CName",c.Name),
                new SqlParameter("@CAddress",c.Address),
                new SqlParameter("@CEmail",c.Email),
                new SqlParameter("@CZipCode",c.ZipCode),
                new SqlParameter("@CTelephone",c.Telephone),
                new SqlParameter("@JoinDate",c.JoinDate),
                new SqlParameter("@PayMentID",c.PaymentID),
                new SqlParameter("@SendMethodID",c.SendMethodID)
            };
            return Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip) == 1;
        }

        /// <summary>
        /// 删除收货人信息
        /// </summary>
        /// <param name="consigneeID">收货人标识</param>
        public bool ConsigneeDelete(int consigneeID)
        {
            // The cache is cleared before the delete runs, so it is cleared even when no row
            // matches and the method returns false.
            Cache.RemoveCache(dataConsignee);
            //存储过程名称
            string storeName = "CYVORIA_Consignee_Delete";

            //存储过程参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@ConsigneeID",consigneeID)
            };

            return Db.ExecuteNonQuery(storeName, ip) == 1;

        }

        #endregion


        #region 收藏夹

        /// <summary>
        /// 读取DataTable
        /// </summary>
        public DataTable GetFavorite()
        {
            // Reads every favourite, for every user, into the shared dataTable member;
            // GetFavorite(int) relies on this full load and then filters in memory.
            sql = "select * from CYVORIA_Favorite ";
            dataTable = Db.ExecuteDataTable(sql);
            return dataTable;
        }

        /// <summary>
        /// Returns a user's favourites joined with each goods item's name, market price, member
        /// price and id. The query text is built by concatenation, so userID 42 ends the statement
        /// with "where f.UserID = 42". The result also replaces the shared dataTable member.
        /// </summary>
        public DataTable GetFavoriteByUserID(int userID)
        {
            // The aliases fix the column names callers read. Because of the inner join, a
            // favourite whose goods row is missing from CYVORIA_Goods is not returned.
            sql = "select g.GoodsName as GoodsName,g.MarketPrice as MarketPrice,g.MemberPrice as MemberPrice,g.GoodsID as GoodsID "
                + ",f.FavoriteID as FavoriteID ,f.UserID as UserID ,f.JoinDate as JoinDate "
                + "from CYVORIA_Goods g inner join CYVORIA_Favorite f on g.GoodsID = f.GoodsID "
                + "where f.UserID = " + userID + "";
            dataTable = Db.ExecuteDataTable(sql);
            return dataTable;
        }



        /// <summary>
        /// 获取一组数据
        /// </summary>
        /// <param name="favoriteID">收藏ID</param>
        public DataRow GetFavorite(int favoriteID)
        {
            // Loads the whole favourites table through GetFavorite(), which overwrites the shared
            // sql and dataTable members, then searches it in memory instead of asking the database
            // for a single key.
            dataTable = this.GetFavorite();
            if (dataTable != null)
            {
                // DataTable.Select filters with an expression string: favoriteID 5 becomes
                // "FavoriteID=5", and the matches are stored in the shared dataRows member.
                dataRows = dataTable.Select("FavoriteID=" + favoriteID + "");
                if (dataRows.Length > 0)
                {
                    // When more than one row matches, the first element of the array is returned.
                    dataRow = dataRows[0];
                }
                else
                {
                    // No match yields null, and the shared dataRow member is set to null too, so a
                    // row left there by an earlier call is not returned.
                    dataRow = null;
                }
            }
            else
            {
                dataRow = null;
            }
            return dataRow;
        }


        /// <summary>
        /// 添加一个收藏
        /// </summary>
        public bool FavoriteInsert(Favorite f)
        {
            // The statement text is kept in the shared sql member, while the values travel as
            // parameters; FavoriteID is not in the column list.
            sql = " Insert into CYVORIA_Favorite ( "
                    + " UserID,GoodsID,JoinDate) values ( "
                    + "@UserID,@GoodsID,@JoinDate )";
            IDataParameter[] ip = new IDataParameter[] {
                new SqlParameter("@UserID",f.UserID),
                new SqlParameter("@GoodsID",f.GoodsID),
                new SqlParameter("@JoinDate",f.JoinDate)
            };
            // Runs as CommandType.Text; the affected count is ignored, and true comes back once
            // the call returns without throwing.
            Db.ExecuteNonQuery(sql, CommandType.Text, ip);
            return true;

        }

        /// <summary>
        /// 修改收藏
        /// </summary>
        public bool FavoriteUpdate(Favorite f)
        {
            // FavoriteID in the WHERE clause picks the row, and all three other columns are
            // overwritten, so a caller changing only JoinDate must still pass the current UserID
            // and GoodsID.
            sql = "update CYVORIA_Favorite set UserID = @UserID,GoodsID= @GoodsID,JoinDate=@JoinDate where FavoriteID=@FavoriteID";
            IDataParameter[] ip = new IDataParameter[] {
                new SqlParameter("@UserID",f.UserID),
                new SqlParameter("@GoodsID",f.GoodsID),
                new SqlParameter("@JoinDate",f.JoinDate),
                new SqlParameter("@FavoriteID",f.FavoriteID)
            };
            Db.ExecuteNonQuery(sql, CommandType.Text, ip);
            return true;
        }

        /// <summary>
        /// 删除收藏
        /// </summary>
        public bool FavoriteDelete(int id)
        {
            // The id is concatenated into the text, so id 7 gives "delete from CYVORIA_Favorite
            // where FavoriteID=7"; the single-argument ExecuteNonQuery overload is used, with no
            // parameters.
            sql = "delete from CYVORIA_Favorite where FavoriteID=" + id;
            Db.ExecuteNonQuery(sql);
            return true;
        }

        #endregion

        #region 广告管理

        /// <summary>
        /// 返回广告的表结构
        /// </summary>
        public DataTable InitAdvertisementInfo()
        {
            // Passes false to the bool overload, which sends it as @ShowType to the
            // GetAllAdvertisementOrShowed branch, where that one flag chooses between its two
            // cases.
            return this.InitAdvertisementInfo(false);

        }

        /// <summary>
        /// 返回广告的表结构
        /// </summary>
        public DataTable InitAdvertisementInfo(bool isShowed)
        {
            //存储过程名称
            string storeName = "CYVORIA_Advertisement_Select";

            //存储过程参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllAdvertisementOrShowed"),
                new SqlParameter("@ShowType",isShowed)
            };

            // The bool goes out as the same @ShowType input that AdvertisementInsert and
            // AdvertisementUpdate fill from ad.IsShow.
            return Db.ExecuteDataTable(storeName, ip);


        }

        /// <summary>
        /// 设置是否显示该广告
        /// </summary>
        public void AdvertisementSwitchIsShow(int adID)
        {
            //存储过程
            string storeName = "CYVORIA_Advertisement_Update";

            //存储过程参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@Action","SwitchIsShow"),
                new SqlParameter("@ADID",adID)
            };


            // Only the ad key and @Action "SwitchIsShow" are sent, so the new visibility has to be
            // worked out by the procedure from the stored row; the method returns nothing and does
            // not read the count.
            Db.ExecuteNonQuery(storeName, ip);



        }

        /// <summary>
        /// 返回广告的表结构
        /// </summary>
        public DataRow InitAdvertisementInfo(int id)
        {
            // No @Action is sent; a bare @ADID selects one advertisement and returns it as a
            // DataRow.
            string storeName = "CYVORIA_Advertisement_Select";
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@ADID",id)
            };
            return Db.ExecuteDataRow(storeName, ip);

        }

        /// <summary>
        /// 返回匹配关键Flag的广告
        /// </summary>
        public DataTable InitAdvertisementInfo(string _keyFlag)
        {
            string storeName = "CYVORIA_Advertisement_Select";
            // @Action "ByKeyFlag" returns the advertisements matching _keyFlag, the same value
            // AdvertisementInsert and AdvertisementUpdate send as @KeyFlag.
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","ByKeyFlag"),
                new SqlParameter("@KeyFlag",_keyFlag)
            };
            return Db.ExecuteDataTable(storeName, ip);

        }

        public bool AdvertisementInsert(Advertisement ad)
        {
            //定义广告添加过程
            string storeName = "CYVORIA_Advertisement_Insert";

            //定义参数
            SqlParameter[] ip = new SqlParameter[] { 
                new SqlParameter("@ADID",ad.ID),
                new SqlParameter("@ADName",ad.Name),
                new SqlParameter("@ImgUrl",ad.ImgUrl),
                new SqlParameter("@LinkUrl",ad.LinkUrl),
                new SqlParameter("@ADTitle",ad.Title),
                new SqlParameter("@ShowType",ad.IsShow),
                new SqlParameter("@ADType",ad.ADType),
                new SqlParameter("@ADMode",ad.ADMode),
                new SqlParameter("@ADContent",ad.Content),
                new SqlParameter("@Config",ad.Config),
                new SqlParameter("@StartTime",ad.StartTime),
                new SqlParameter("@EndTime",ad.EndTime),
                new SqlParameter("@KeyFlag",ad.KeyFlag)
            };
            //将@ADID设置为输出参数
            ip[0].Direction = ParameterDirection.Output;
            Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip);
            return true;
        }

        public bool AdvertisementUpdate(Advertisement ad)
        {
            //定义编辑更新存储过程
            string storeName = "CYVORIA_Advertisement_Update";

            //定义参数
            IDataParameter[] ip = new IDataParameter[]{
                new SqlParameter("@ADID",ad.ID),
                new SqlParameter("@ADName",ad.Name),
                new SqlParameter("@ImgUrl",ad.ImgUrl),
                new SqlParameter("@LinkUrl",ad.LinkUrl),
                new SqlParameter("@ADTitle",ad.Title),
                new SqlParameter("@ShowType",ad.IsShow),
                new SqlParameter("@ADType",ad.ADType),
                new SqlParameter("@ADMode",ad.ADMode),
                new SqlParameter("@ADContent",ad.Content),
                new SqlParameter("@Config",ad.Config),
                new SqlParameter("@StartTime",ad.StartTime),
                new SqlParameter("@EndTime",ad.EndTime),
                new SqlParameter("@KeyFlag",ad.KeyFlag)
            };
            Db.ExecuteNonQuery(storeName, CommandType.StoredProcedure, ip);

            return true;

        }

        public bool AdvertisementDelete(int id)
        {

            //定义删除存储过程
            string storeName = "CYVORIA_Advertisement_Delete";

            //定义参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@ADID",id)
            };

            Db.ExecuteNonQuery(storeName, ip);
            return true;

        }

        #endregion




        #region 订单

        /// <summary>
        /// 获取订单表的所有字段
        /// </summary>
        public DataTable GetOrderForm()
        {
            //存储过程名称
            string storeName = "Cyvoria_OrderForm_Select";

            //存储过程参数
            IDataParameter[] ip = new IDataParameter[] { 
                new SqlParameter("@Action","GetAllOrderForm")
            };

            // @Action "GetAllOrderForm" selects the list branch of the order select procedure,
            // which comes back as one table.
            return Db.ExecuteDataTable(storeName, ip);


        }

        /// <summary>
        /// 多条件高级检索订单信息
        /// </summary>
        /// <param name="of">订单类</param>
        public DataTable OrderFormSearch(OrderForm of)
        {
            // Forwards to the two-argument overload with 0 as its first argument and the same
            // OrderForm, so both entry points share one search path.
            return this.OrderFormSearch(0, of);
        }
        #endregion
    }
}
