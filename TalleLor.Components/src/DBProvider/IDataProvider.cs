using System;
using System.Collections;
using System.Data;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.Business.UserHabits;
using TalleLor.Components.Business.Control;
using Attribute = TalleLor.Components.Business.Control.Attribute;

namespace TalleLor.Components.DBProvider
{
    /// <summary>
    /// TalleLor.Components.DataProvider 的摘要说明。
    /// </summary>
    public interface IDataProvider
    {
        #region User

        /// <summary>
        /// 插入用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        bool UserInsert(User user);

        /// <summary>
        /// 更新用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        bool UserUpdate(User user);

        /// <summary>
        /// 删除用户及其相关用户信息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <returns>返回删除成功与否</returns>
        bool UserDelete(int userID);

        /// <summary>
        /// 获得某些用户
        /// </summary>
        /// <param name="userIDs"></param>
        /// <returns></returns>
        DataTable GetUsers(string userIDs);

        /// <summary>
        /// 获得所有用户固定字段信息
        /// </summary>
        /// <returns></returns>
        DataTable GetUser();

        /// <summary>
        /// 获得所有用户及其对应的分组信息
        /// </summary>
        /// <returns></returns>
        DataTable GetUserAndGroup();

        /// <summary>
        /// 获得某个用户的信息
        /// </summary>
        /// <param name="userID">用户名</param>
        /// <returns></returns>
        DataRow GetUser(int userID);

        /// <summary>
        /// 通过email获得用户信息
        /// </summary>
        /// <param name="email">用户的email</param>
        /// <returns></returns>
        DataRow GetUser(string email);


        /// <summary>
        /// 获得今日登记的信息
        /// </summary>
        /// <returns></returns>
        DataTable GetTodayRegisteredUsers();

        /// <summary>
        /// 通过用户的Email地址查找到符合条件的记录
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        DataTable SearchUser(string key);

        /// <summary>
        /// 获得所有用户的数量
        /// </summary>
        /// <returns></returns>
        int GetUserCount();

        /// <summary>
        /// 取得所有用户统计信息
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        DataTable GetUserForStatistics(int _group, int year, int month);

        #endregion

        #region Admin

        /// <summary>
        /// 得到所有管理员的名字
        /// </summary>
        /// <returns></returns>
        DataTable GetAllAdmins();

        /// <summary>
        /// 通过id获得用户信息
        /// </summary>
        /// <returns></returns>
        DataRow GetAdmin(int id);

        /// <summary>
        /// 通过admin获得用户信息
        /// </summary>
        /// <returns></returns>
        DataRow GetAdmin(string name);

        /// <summary>
        /// 插入管理用户
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        bool AdminInsert(Admin ad);

        /// <summary>
        /// 修改管理员资料，如果密码为空，不修改密码
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        bool AdminUpdate(Admin ad);

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool AdminDelete(int id);

        /// <summary>
        /// 检查管理员是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool CheckAdminName(string name);

        #endregion

        #region Bulletin

        /// <summary>
        /// 获取全部公告
        /// </summary>
        /// <returns></returns>
        DataTable GetBulletin();

        /// <summary>
        /// 获取某个公告
        /// </summary>
        /// <returns></returns>
        DataRow GetBulletin(int bulletinID);

        /// <summary>
        /// 得到首页公告
        /// </summary>
        /// <returns></returns>
        DataView GetIndexBulletin();

        /// <summary>
        /// 插入公告
        /// </summary>
        /// <param name="bl"></param>
        /// <returns></returns>
        bool BulletinInsert(Bulletin bl);

        /// <summary>
        /// 更新公告
        /// </summary>
        /// <param name="bl"></param>
        /// <returns></returns>
        bool BulletinUpdate(Bulletin bl);

        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="bulletinID"></param>
        /// <returns></returns>
        bool BulletinDelete(int bulletinID);

        /// <summary>
        /// 前台首页：设定首页显示在前台 参数：id 编号 state 状态 返回：返回成功或失败
        /// </summary>
        /// <param name="bulletinInfo"></param>
        /// <returns></returns>
        bool SwitchBulletin(Bulletin bl, string state);

        #endregion

        #region GoodsClass

        /// <summary>
        /// 获取所有分类信息
        /// </summary>
        /// <returns></returns>
        DataTable GetGoodsClass();

        /// <summary>
        /// 获取某个分类信息
        /// </summary>
        /// <returns></returns>
        DataRow GetGoodsClass(int id);

        /// <summary>
        /// 根据父ID和级别取得子分类
        /// </summary>
        /// <param name="parentid"></param>
        /// <param name="gradeClass"></param>
        /// <returns></returns>
        DataTable GetChildClass(int parentID, int count, bool isShowHiddened);

        /// <summary>
        /// 递归一个商品分类的所有父商品分类
        /// </summary>
        /// <param name="dtl"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        DataTable RecursionClass(DataTable dtl, int id);

        /// <summary>
        /// 获取类别ID和下面所有子类别一致的商品数量
        /// </summary>
        /// <param name="classIDs"></param>
        /// <returns></returns>
        DataTable GetGoodsClassByIDs(int[] classIDs);

        /// <summary>
        /// 增加商品分类
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        bool GoodsClassInsert(Category gClass);

        /// <summary>
        /// 修改商品分类
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parentID"></param>
        /// <returns></returns>
        bool GoodsClassUpdate(Category gClass, Category g);

        /// <summary>
        /// 删除商品分类
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <returns></returns>
        bool GoodsClassDelete(Category gc);

        /// <summary>
        /// 上升或下降
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parentid"></param>
        /// <param name="orders"></param>
        /// <param name="taxis"></param>
        void SwitchGoodsClass(int id, int parentid, int orders, int taxis);

        /// <summary>
        /// 取得ID对应的分类对象
        /// </summary>
        /// <returns></returns>
        DataView GetParentsClasses(Category gs);

        #endregion

        #region Goods

        /// <summary>
        /// 通过商品ID查找相应记录
        /// </summary>
        /// <param name="goodsIDs">所有商品IDs的字符串，以,分割</param>
        /// <returns></returns>
        DataTable SearchGoods(string[] goodsIDs);
        /// <summary>
        /// Paged product search. Each filter is a separate parameter, and the results come back in
        /// pages of pageSize, with currentPage picking which page. The ext table carries extra
        /// search criteria, and isSearchSubClass controls whether products in child categories of
        /// classID are included.
        /// </summary>
        PageDataSource SearchGoods(int topNum, int classID, string key, string recommend,string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, Hashtable ext, bool isSearchSubClass, int showPresent, int pageSize, int currentPage);
        /// <summary>
        /// Paged product listing driven by a caller-built filter string and sort string instead of
        /// typed parameters. Because whereStr and sortString are plain strings, the caller decides
        /// what text goes into the query.
        /// </summary>
        PageDataSource GetGoodsByPaged(string whereStr, string sortString, int pageSize, int currentPage);

        /// <summary>
        /// 通过商品ID取得商品列表
        /// </summary>
        /// <param name="goodsIDs">以,间隔的商品IDs序列</param>
        /// <returns></returns>
        DataTable GetGoods(string[] goodsIDs);

        /// <summary>
        /// 取得商品，users，goodsClass，users各表的各字段
        /// </summary>
        /// <returns></returns>
        DataTable GetAllGoodsAndExtend();

        /// <summary>
        /// Returns a single product as a DataRow, looked up by goodsID. The overloads taking a
        /// string array return a DataTable of several products instead.
        /// </summary>
        DataRow GetGoods(int goodsID);

        /// <summary>
        /// 插入新的商品
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        bool GoodsInsert(Product goods);


        /// <summary>
        /// 获得最新热卖商品集合
        /// </summary>
        /// <param name="top">集合数量</param>
        /// <returns>返回集合信息</returns>
        DataTable GetGoodsSaleTop(int top);

        /// <summary>
        /// 获得未及时更新/最新商品列表
        /// </summary>
        /// <param name="top">列表数量</param>
        /// <returns>返回列表</returns>
        DataTable GetNoUpdatedGoods(int top);

        /// <summary>
        /// 获得未及时更新/最新商品列表
        /// </summary>
        /// <param name="top">列表数量</param>
        /// <returns>返回列表</returns>
        DataTable GetNoUpdatedGoods();

        /// <summary>
        /// 获得购买某件商品所对应的用户购买的其它商品
        /// </summary>
        /// <param name="goodsid">商品ID</param>
        /// <param name="count">缓冲区大小</param>
        /// <returns></returns>
        DataTable GetUserBoungthGoods(int goodsID, int count);

        /// <summary>
        /// 更新商品属性
        /// </summary>
        /// <returns></returns>
        bool GoodsUpdate(string ids, string isTop, string isRecommend, string isSale, string goodsEnable);

        /// <summary>
        /// 多个商品删除
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        bool GoodsDelete(string goodsIDs);

        /// <summary>
        /// 更新商品的最新状态
        /// </summary>
        /// <param name="goodsIDs">商品IDs</param>
        void UpdateGoodsUpdated(string[] goodsIDs);


        /// <summary>
        /// 取得库存报警商品数量
        /// </summary>
        /// <returns></returns>
        int GetGoodsAlertCount();

        /// <summary>
        /// 更新商品被浏览次数
        /// </summary>
        /// <param name="goodsid"></param>
        /// <returns></returns>
        bool GoodsViewCountUpdate(int goodsID);

        /// <summary>
        /// 赠品设置
        /// </summary>
        /// <returns></returns>
        bool SetGoodsIsPresent(string goodsIDs, bool ispresent);

        /// <summary>
        /// 更新商品的剩余库存
        /// </summary>
        /// <param name="goodsid"></param>
        /// <param name="goodscount"></param>
        /// <returns></returns>
        bool UpdateGoodsCount();

        /// <summary>
        /// 更新商品的链接类型
        /// </summary>
        /// <returns></returns>
        bool UpdateGoodsClassID(string classIDFields, int classID);

        /// <summary>
        /// 更新商品相应内容
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        bool GoodsUpdate(Product goods);

        /// <summary>
        /// 当订单创建时，更新商品消费信息
        /// </summary>
        /// <param name="goodsid">商品id</param>
        /// <param name="saledCount">已售数量</param>
        /// <returns></returns>
        bool UpdateGoodsCountForOrderForm(int goodsID, int saledCount);

        /// <summary>
        /// 一键清除商品
        /// </summary>
        /// <returns></returns>
        bool GoodsDelete();

        /// <summary>
        /// 通过商品id删除商品
        /// </summary>
        /// <returns></returns>
        bool GoodsDelete(int goodsID);

        /// <summary>
        /// Returns the product count as a plain int. GetGoodsAlertCount is a separate method that
        /// counts only stock-alert products.
        /// </summary>
        int GetGoodsCount();

        #endregion

        #region GoodsExtend

        /// <summary>
        /// 插入扩展字段，不检查重名
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool ExtendInsert(Product g);

        /// <summary>
        /// 修改商品扩展字段
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool ExtendUpdate(Product g);

        /// <summary>
        /// 检查商品是否已经配置扩展信息
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        bool CheckHaveGoodsExtend(Product g);

        /// <summary>
        /// Reads the extension-field values of the given product as one DataRow.
        /// CheckHaveGoodsExtend is a separate method for asking whether any extension values exist
        /// for that product.
        /// </summary>
        DataRow GetExtendValue(Product g);

        #endregion

        #region GoodsNumber

        /// <summary>
        /// 获取最大的Goodsnumber
        /// </summary>
        /// <returns></returns>
        int GetMaxGoodsID();

        /// <summary>
        ///  通过goodsid查看goodsnumber
        /// </summary>
        /// <returns></returns>
        bool CheckHaveGoodsNumber(Product g, bool isAddGoods);

        #endregion

        #region 其它 (取得商品，分类，子分类)
        /// <summary>
        /// 取得front页面中显示类别和商品的数据
        /// </summary>
        /// <param name="langItem">语言对象</param>
        /// <param name="classid">父分类ID</param>
        /// <param name="classwhere">筛选条件</param>
        /// <param name="classSortString">分类排序</param>
        /// <param name="goodsSortString">商品排序</param>
        /// <returns></returns>
        PageDataSource GetChildGoods(string classWhere, int pageSize, int currentPage);
        #endregion

        #region GoodsProvider
        /// <summary>
        /// 获取商品提供商列表
        /// </summary>
        /// <returns></returns>
        DataTable GetGoodsProvider();

        /// <summary>
        /// 获取某个商品提供商的信息
        /// </summary>
        /// <param name="goodsProviderID"></param>
        /// <returns></returns>
        DataRow GetGoodsProvider(int goodsProviderID);

        /// <summary>
        /// 插入商品提供商
        /// </summary>
        /// <returns></returns>
        bool GoodsProviderInsert(GoodsProvider gp);

        /// <summary>
        /// 修改商品提供商
        /// </summary>
        /// <param name="gp"></param>
        /// <returns></returns>
        bool GoodsProviderUpdate(GoodsProvider gp);

        /// <summary>
        /// 删除一个商品提供商
        /// </summary>
        /// <param name="goodsProviderID"></param>
        /// <returns></returns>
        bool GoodsProviderDelete(int goodsProviderID);

        /// <summary>
        /// 取得差异商品提供商数量
        /// </summary>
        /// <returns></returns>
        int GoodsProviderGetEncryptCount();

        /// <summary>
        /// 获取差异商品提供商
        /// </summary>
        /// <returns></returns>
        DataTable GoodsProviderGetEncrypt();
        #endregion

        #region Navigation

        /// <summary>
        /// 获得所有导航菜单信息
        /// </summary>
        /// <returns></returns>
        DataTable GetNavigation();

        /// <summary>
        /// 获得一个导航菜单信息
        /// </summary>
        /// <param name="navigationID"></param>
        /// <returns></returns>
        DataRow GetNavigation(int navigationID);

        /// <summary>
        /// 插入菜单
        /// </summary>
        /// <param name="navigation"></param>
        /// <returns></returns>
        bool NavigationInsert(Navigation navigation);

        /// <summary>
        /// 更新菜单
        /// </summary>
        /// <param name="navigation"></param>
        /// <returns></returns>
        bool NavigationUpdate(Navigation navigation);

        /// <summary>
        /// Deletes one navigation menu entry by its id. The return value reports whether the delete
        /// succeeded.
        /// </summary>
        bool NavigationDelete(int navigationID);

        /// <summary>
        /// 快速切换开关
        /// </summary>
        /// <param name="navigationInfo"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool SwitchNavigation(Navigation navigation, string state);

        #endregion

        #region TemplateClass
        /// <summary>
        /// 通过templateClassID得到模板信息
        /// </summary>
        /// <param name="templateClassID"></param>
        /// <returns></returns>
        DataRow GetTemplateClassByID(int templateClassID);

        /// <summary>
        /// 通过templateClassname得到模板信息
        /// </summary>
        /// <param name="templateClassID"></param>
        /// <returns></returns>
        DataRow GetTemplateClassByName(string _name);

        /// <summary>
        /// 获得所有当前使用模板
        /// </summary>
        /// <returns></returns>
        DataTable GetTemplateClassByUse();

        /// <summary>
        /// 获得所有模板信息
        /// </summary>
        /// <returns></returns>
        DataTable GetAllTemplateClass();

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="templateClassInfo"></param>
        /// <returns></returns>
        bool TemplateClassUpdate(TemplateClass tc);

        /// <summary>
        /// 模板插入
        /// </summary>
        /// <param name="tempLateClassInfo"></param>
        /// <returns></returns>
        bool TemplateClassInsert(TemplateClass tc);

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateClassID"></param>
        /// <returns></returns>
        bool TemplateClassDelete(int templateClassID);

        /// <summary>
        /// 启用/禁用模板
        /// </summary>
        /// <param name="templateClassID"></param>
        /// <param name="_state"></param>
        /// <returns></returns>
        bool SwitchTemplateClass(TemplateClass tc, string _state);
        #endregion

        #region HelpClass
        /// <summary>
        /// 获取某个类别下所有可用帮助
        /// </summary>
        /// <returns></returns>
        DataTable GetHelp();

        /// <summary>
        /// 获得某一类帮助的信息
        /// </summary>
        /// <returns></returns>
        DataTable GetClassHelps(int classID);

        /// <summary>
        /// 获取某个帮助
        /// </summary>
        /// <returns></returns>
        DataRow GetHelp(int helpID);

        /// <summary>
        /// 获得所有帮助类别及帮助列表
        /// </summary>
        /// <returns></returns>
        DataTable GetHelpClassAndHelp();

        /// <summary>
        /// 插入帮助列表
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        bool HelpInsert(Help h);

        /// <summary>
        /// 更新帮助
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        bool HelpUpdate(Help h);

        /// <summary>
        /// Searches help entries using the fields of the given Help object as criteria. Results
        /// come back as a DataTable rather than a single row.
        /// </summary>
        DataTable SearchHelp(Help h);

        /// <summary>
        /// 删除一条帮助
        /// </summary>
        /// <param name="helpID"></param>
        /// <returns></returns>
        bool HelpDelete(int helpID);

        /// <summary>
        /// 删除帮助类别下所有的帮助内容
        /// </summary>
        /// <param name="helpClassID"></param>
        /// <returns></returns>
        bool HelpDeleteClass(int helpClassID);

        /// <summary>
        /// 获取所有帮助类别
        /// </summary>
        /// <returns></returns>
        DataTable GetHelpClass();

        /// <summary>
        /// 获取某个帮助类别
        /// </summary>
        /// <returns></returns>
        DataRow GetHelpClass(int classID);

        /// <summary>
        /// 删除某个帮助类别
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        bool HelpClassDelete(int classID);

        /// <summary>
        /// 获得每个帮助类别中显示的帮助数
        /// </summary>
        /// <param name="_listCount"></param>
        /// <returns></returns>
        DataTable GetHelpClassTop(int _listCount);

        /// <summary>
        /// 插入帮助类别
        /// </summary>
        /// <param name="hc"></param>
        /// <returns></returns>
        bool HelpClassInsert(HelpCategory hc);

        /// <summary>
        /// 修改帮助类别
        /// </summary>
        /// <param name="hc"></param>
        /// <returns></returns>
        bool HelpClassUpdate(HelpCategory hc);

        /// <summary>
        /// 切换帮助类别状态
        /// </summary>
        /// <param name="hc"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool SwitchHelpClass(HelpCategory hc, string state);
        #endregion

        #region SendMethod
        /// <summary>
        /// 获得所有送货方式列表
        /// </summary>
        /// <returns></returns>
        DataTable GetSendMethod();

        /// <summary>
        /// 插入送货方式
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        bool SendMethodInsert(SendMethod sm, SendMethodCustom smc);

        /// <summary>
        /// 更新送货方式
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        bool SendMethodUpdate(SendMethod sm);


        /// <summary>
        /// 按照送货方式ID更新自定义内容
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="smc"></param>
        bool SendMethodUpdate(SendMethod sm, SendMethodCustom smc);


        /// <summary>
        /// 删除送货方式以及相关的自定义信息
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        bool SendMethodDelete(SendMethod sm);

        /// <summary>
        /// 启用/变更送货方式
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool SwitchSendMethod(SendMethod sm, string state);

        /// <summary>
        /// 获得某个配送列表信息
        /// </summary>
        /// <param name="sendMethodID"></param>
        /// <returns></returns>
        DataRow GetSendMethod(int sendMethodID);

        /// <summary>
        /// 得到某个配送方式的自定义信息
        /// </summary>
        /// <param name="sendMethodID"></param>
        /// <returns></returns>
        DataRow GetSendMethodCustom(int sendMethodID);
        #endregion

        #region PaymentMethod
        /// <summary>
        /// 插入支付方式
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        bool PaymentInsert(Payment pm);

        /// <summary>
        /// 获取单个在线支付配置信息
        /// </summary>
        /// <returns></returns>
        DataRow GetOnlinePay(string onlineState);

        /// <summary>
        /// 修改一种支付方式
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        bool PaymentUpdate(Payment pm);

        /// <summary>
        /// 删除一种支付方式
        /// </summary>
        /// <param name="paymentID"></param>
        /// <returns></returns>
        bool PaymentDelete(int id);

        /// <summary>
        /// 获得所有支付方式列表
        /// </summary>
        /// <returns></returns>
        DataTable GetPayment();

        /// <summary>
        /// 获得启用或禁用的支付方式
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        DataTable GetPayment(bool state);

        /// <summary>
        /// 通过PaymentID获得相关记录
        /// </summary>
        /// <returns></returns>
        DataRow GetPayment(int paymentID);

        /// <summary>
        /// 切换启用禁用状态
        /// </summary>
        /// <param name="paymentID"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool SwitchPayment(Payment pm, string state);
        #endregion

        #region OnlinePay
        /// <summary>
        /// 所有在线支付配置信息
        /// </summary>
        /// <returns></returns>
        DataTable GetOnlinePay();

        /// <summary>
        /// 获取单个在线支付配置信息
        /// </summary>
        /// <returns></returns>
        DataRow GetOnlinePay(int onlinePayID);

        /// <summary>
        /// 获取启用或禁用的在线支付配置信息
        /// </summary>
        /// <returns></returns>
        DataTable GetOnlinePay(bool state);


        /// <summary>
        /// 更新OnlinePay信息
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        bool OnlinePayUpdate(OnlinePay op);

        #endregion

        #region Consignee
        /// <summary>
        /// 获取历史收货人地址簿、返回所有收货人地址列表
        /// </summary>
        /// <returns></returns>
        DataTable GetConsignee();

        /// <summary>
        /// 获取历史收货人地址簿,返回某个用户收货地址簿列表
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        DataView GetConsigneeDataView(int userID);

        /// <summary>
        /// 通过收货人ID返回收获人地址相关记录
        /// </summary>
        /// <returns></returns>
        DataRow GetConsigneeByID(int consigneeID);

        /// <summary>
        /// 通过收货人姓名返回一条收货人信息
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        DataRow GetConsigneeByName(string consigneeName);


        /// <summary>
        /// 插入时如果收货人已存在修改相应字段
        /// </summary>
        /// <returns></returns>
        bool ConsigneeInsert(Consignee c);

        /// <summary>
        /// 某个用户最新的收货人地址
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        DataRow GetLastConsignee(int userID);

        /// <summary>
        /// 获取历史收货人地址簿,返回某个用户收货地址簿列表
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="topNum"></param>
        /// <returns></returns>
        DataTable GetConsigneeDataTable(int userID, int topNum);

        /// <summary>
        /// 修改收货人地址
        /// </summary>
        /// <returns></returns>
        bool ConsigneeUpdate(Consignee c);

        /// <summary>
        /// 通过ConsigneeID删除一条地址信息
        /// </summary>
        /// <returns></returns>
        bool ConsigneeDelete(int consigneeID);
        #endregion

        #region Favorite
        /// <summary>
        /// 返回全部收藏夹列表
        /// </summary>
        /// <returns></returns>
        DataTable GetFavorite();

        /// <summary>
        /// 获取某个用户收藏夹商品列表
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        DataTable GetFavoriteByUserID(int userID);

        /// <summary>
        /// 通过收藏夹ID获得相关记录
        /// </summary>
        /// <returns></returns>
        DataRow GetFavorite(int favoriteID);

        /// <summary>
        /// 插入收藏夹中商品
        /// </summary>
        /// <returns></returns>
        bool FavoriteInsert(Favorite f);

        /// <summary>
        /// Updates a stored favorite from the given Favorite object. The return value reports
        /// whether the update succeeded.
        /// </summary>
        bool FavoriteUpdate(Favorite f);

        /// <summary>
        /// 删除一条收藏信息
        /// </summary>
        /// <returns></returns>
        bool FavoriteDelete(int id);

        #endregion

        #region Advertisement
        /// <summary>
        /// 获得所有广告
        /// </summary>
        /// <returns></returns>
        DataTable InitAdvertisementInfo();

        /// <summary>
        /// 获得显示或隐藏的广告
        /// </summary>
        /// <param name="isShowed"></param>
        /// <returns></returns>
        DataTable InitAdvertisementInfo(bool isShowed);

        /// <summary>
        /// 切换广告是否显示
        /// </summary>
        /// <param name="adID"></param>
        void AdvertisementSwitchIsShow(int adID);

        /// <summary>
        /// 获得某个广告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DataRow InitAdvertisementInfo(int id);

        /// <summary>
        /// 通过标识获得广告
        /// </summary>
        /// <param name="keyFlag"></param>
        /// <returns></returns>
        DataTable InitAdvertisementInfo(string keyFlag);

        /// <summary>
        /// 插入广告
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        bool AdvertisementInsert(Advertisement ad);

        /// <summary>
        /// 更新广告
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        bool AdvertisementUpdate(Advertisement ad);

        /// <summary>
        /// 删除广告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool AdvertisementDelete(int id);
        #endregion

        #region OrderForm
        /// <summary>
        /// 获得所有订单
        /// </summary>
        /// <returns></returns>
        DataTable GetOrderForm();

        /// <summary>
        /// 插入订单
        /// </summary>
        /// <param name="of"></param>
        /// <param name="goodsids"></param>
        /// <returns></returns>
        bool OrderFormInsert(OrderForm of, string[] goodsids);

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="of"></param>
        /// <returns></returns>
        bool OrderFormUpdate(OrderForm of);

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="of"></param>
        /// <returns></returns>
        bool OrderFormDelete(OrderForm of);

        /// <summary>
        /// 订单统计
        /// </summary>
        /// <returns></returns>
        DataTable GetOrderStat(int _state, int year, int month);

        /// <summary>
        /// 订单商品统计
        /// </summary>
        /// <returns></returns>
        DataTable GetOrderGoodsStat(int _countList, int _year, int _month, int _day);

        /// <summary>
        /// 订单合计
        /// </summary>
        /// <returns></returns>
        DataRow GetOrderSum(int year, int month);

        /// <summary>
        /// 根据条件查找订单
        /// </summary>
        /// <param name="of"></param>
        /// <returns></returns>
        DataTable OrderFormSearch(OrderForm of);

        /// <summary>
        /// 通过订单ID获得订单
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        DataRow GetOrderForm(int orderID);

        /// <summary>
        /// 通过订单号获得订单
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        DataRow GetOrderForm(string orderNumber);

        /// <summary>
        /// 取得某个时间段内某状态订单的金额
        /// </summary>
        /// <returns></returns>
        decimal GetOrderFormMoney(int state, DateTime d1, DateTime d2);

        /// <summary>
        /// 获得订单明细
        /// </summary>
        /// <param name="OrderFormNum"></param>
        /// <returns></returns>
        DataTable GetOrderFormDetail(string OrderFormNum);

        /// <summary>
        /// 获得订单明细及商品提供商
        /// </summary>
        /// <param name="OrderFormNum"></param>
        /// <returns></returns>
        DataTable GetOrderFormDetailAndGoodsProvider(string OrderFormNum);

        /// <summary>
        /// 查找某个用户的订单
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="orderForm"></param>
        /// <returns></returns>
        DataTable OrderFormSearch(int userID, OrderForm orderForm);

        /// <summary>
        /// 取得订单数量
        /// </summary>
        /// <returns></returns>
        DataRow GetOrderCount();
        #endregion

        #region File
        /// <summary>
        /// 通过文件ID获得文件
        /// </summary>
        /// <param name="fileID"></param>
        /// <returns></returns>
        DataRow GetFileForRow(int fileID);

        /// <summary>
        /// 通过路径获得文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        DataRow GetFileForRow(string filePath);

        /// <summary>
        /// 通过路径和文件名获得文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        DataRow GetFileForRow(string filePath, string fileName);

        /// <summary>
        /// 添加文件
        /// </summary>
        /// <param name="sf"></param>
        /// <param name="isCheck"></param>
        /// <returns></returns>
        bool AddFile(SFile sf, bool isCheck);

        /// <summary>
        /// 更新文件
        /// </summary>
        /// <param name="sf"></param>
        /// <returns></returns>
        bool FileUpdate(SFile sf);

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="sf"></param>
        /// <returns></returns>
        bool FileDelete(SFile sf);

        /// <summary>
        /// 通过文件ID删除文件
        /// </summary>
        /// <param name="fileID"></param>
        /// <returns></returns>
        bool FileDelete(int fileID);

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        bool ExistFile(string filePath, string fileName);

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="sf"></param>
        /// <returns></returns>
        bool ExistFile(SFile sf);

        /// <summary>
        /// 分页获得文件列表
        /// </summary>
        /// <returns></returns>
        PageDataSource GetFileList(string orderBy, string folder, bool isSplitNull, int pageSize, int currentPage);

        /// <summary>
        /// 取得文件总大小
        /// </summary>
        /// <returns></returns>
        double GetFilesSize();

        /// <summary>
        /// 取得图片目录
        /// </summary>
        /// <returns></returns>
        DataTable GetImgDirectorys();

        /// <summary>
        /// 取得商城统计信息
        /// </summary>
        /// <returns></returns>
        int[] GetShopInfo();
        #endregion

        #region 友情链接
        /// <summary>
        /// 返回Link的DataTable
        /// </summary>
        /// <returns></returns>
        DataTable GetLink();

        /// <summary>
        /// Looks up one link row using a Link object as the key. The other overloads return link
        /// lists filtered by type, with GetPicLink limited by topNum.
        /// </summary>
        DataRow GetLink(Link lk);

        /// <summary>
        /// 返回文字类型的Link
        /// </summary>
        /// <returns></returns>
        DataTable GetLetterLink();

        /// <summary>
        /// 返回图片类型的Link
        /// </summary>
        /// <returns></returns>
        DataTable GetPicLink(int topNum);

        /// <summary>
        /// 插入一条数据，name，url，ip不能为空
        /// </summary>
        /// <returns></returns>
        bool LinkInsert(Link link);

        /// <summary>
        /// 修改一个Link
        /// </summary>
        /// <returns></returns>
        bool LinkUpdate(Link link);

        /// <summary>
        /// 删除一个Link
        /// </summary>
        /// <returns></returns>
        bool LinkDelete(int linkID);

        /// <summary>
        /// 前台首页：设定链接显示
        /// </summary>
        /// <returns></returns>
        bool SwitchLink(Link l, string state);
        #endregion

        #region Log

        /// <summary>
        /// 获得所有日志列表
        /// </summary>
        /// <returns></returns>
        DataTable GetLog();

        /// <summary>
        /// 获得某个日志
        /// </summary>
        /// <param name="logID"></param>
        /// <returns></returns>
        DataRow GetLog(int logID);

        /// <summary>
        /// 取得某个用户所有日志
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        DataView GetUserLog(int userID);

        /// <summary>
        /// 插入用户操作日志
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        bool LogInsert(Log log);

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        bool LogUpdate(Log log);

        /// <summary>
        /// 删除一条日志
        /// </summary>
        /// <param name="logID"></param>
        /// <returns></returns>
        bool LogDelete(int id);
        #endregion

        #region LeaveWord
        /// <summary>
        ///  获取全部返回最新的前10条寄语、返回全部
        /// </summary>
        /// <returns></returns>
        DataTable GetLeaveWord();

        /// <summary>
        ///  获取全部要进行审核的寄语、返回全部要进行审核寄语
        /// </summary>
        /// <returns></returns>
        DataTable SearchLeaveWord(Board leaveWord);

        /// <summary>
        /// 获取前台显示在首页中的留言
        /// </summary>
        /// <returns></returns>
        DataTable GetIndexLeaveWord();

        /// <summary>
        ///  获取留言列表
        /// </summary>
        /// <returns></returns>
        DataTable GetTempLeaveWord(Board leaveWord);

        /// <summary>
        ///  获得某条信息
        /// </summary>
        /// <returns></returns>
        DataRow GetLeaveWord(Board leaveWord);

        /// <summary>
        /// 前台插入留言
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>
        bool LeaveWordInsert(Board leaveWord);

        /// <summary>
        /// 更新留言板的状态，以及回复
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>
        bool LeaveWordUpdate(Board leaveWord);

        /// <summary>
        /// 删除留言板的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool LeaveWordDelete(int id);

        #endregion

        #region Config
        /// <summary>
        /// 获取商城配置信息
        /// </summary>
        /// <returns></returns>
        DataRow GetConfigInfo();

        /// <summary>
        /// 更新配置信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        bool ConfigUpdate(Config config);
        #endregion

        #region Comment
        /// <summary>
        /// 获得评论列表
        /// </summary>
        /// <returns></returns>
        DataTable GetComment();

        /// <summary>
        /// 获得某个评论
        /// </summary>
        /// <param name="commentID"></param>
        /// <returns></returns>
        DataRow GetComment(int commentID);

        /// <summary>
        /// 前台获得评论列表
        /// </summary>
        /// <returns></returns>
        DataTable GetCommentAndGoods();

        /// <summary>
        /// 后台根据条件生成评论列表
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        DataTable SearchComment(Comment comment);

        /// <summary>
        /// 会员登陆前台插入评论
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        bool CommentInsert(Comment comment);

        /// <summary>
        /// 获取某个商品的评论信息
        /// </summary>
        /// <param name="goodsID"></param>
        /// <returns></returns>
        DataTable GetCommentForGoods(int goodsID);

        /// <summary>
        /// 评论更新
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        bool CommentUpdate(Comment comment);

        /// <summary>
        /// 删除一个评论
        /// </summary>
        /// <param name="commentID"></param>
        /// <returns></returns>
        bool CommentDelete(int commentID);
        #endregion

        #region 频道类型、频道类型列表
        #region NewsCategory
        /// <summary>
        /// 取得所有所有新闻类别
        /// </summary>
        /// <returns></returns>
        DataTable GetArticleClass();

        /// <summary>
        /// 通过id查找
        /// </summary>
        /// <param name="classid"></param>
        /// <returns></returns>
        DataRow GetArticleClass(int classID);

        /// <summary>
        /// 得到子类别
        /// </summary>
        /// <param name="classParentID"></param>
        /// <returns></returns>
        DataTable GetArticleChildClasses(int parentID);

        /// <summary>
        /// 递归某个新闻类别
        /// </summary>
        /// <param name="classid"></param>
        /// <returns></returns>
        DataTable GetArticleClassList(int classID);

        /// <summary>
        /// 增加新闻分类
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool ArticleClassInsert(NewsCategory arc);

        /// <summary>
        /// 修改新闻分类
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        bool ArticleClassUpdate(NewsCategory arc);

        /// <summary>
        /// 删除一个新闻分类
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        bool ArticleClassDelete(NewsCategory arc);


        /// <summary>
        /// 上升下降分类
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        bool ArticleClassCompositor(NewsCategory arc);
        #endregion

        #region News
        /// <summary>
        /// 插入一个新文章
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        bool ArticleInsert(News ar);

        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="ar">文章对象</param>
        /// <returns></returns>
        bool ArticleUpdate(News ar);

        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        bool ArticleDelete(News ar);

        /// <summary>
        /// 获得文章列表
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        PageDataSource GetArticles(string title,string classIDStr, int pageSize, int currentPage);

        /// <summary>
        /// 通过文章ID查找返回文章
        /// </summary>
        /// <param name="articleID"></param>
        /// <returns></returns>
        DataRow GetArticle(int articleID);

        /// <summary>
        /// 快速切换
        /// </summary>
        /// <param name="ar"></param>
        void SwitchArticle(News ar);
        #endregion
        #endregion

        #region 收发货功能
        /// <summary>
        /// 取得统计
        /// </summary>
        /// <param name="_feederID"></param>
        /// <returns></returns>
        DataTable GetCarrierTotal(int _feederID);

        /// <summary>
        /// 设置流速
        /// </summary>
        /// <param name="_feederID"></param>
        /// <returns></returns>
        bool SetCarrierOrderForm(int _feederID);

        /// <summary>
        /// 取得历史
        /// </summary>
        /// <param name="_feederID"></param>
        /// <param name="_startTime"></param>
        /// <param name="_endTime"></param>
        /// <returns></returns>
        DataTable GetCarrierHistory(int _feederID, string startTime, string endTime);

        /// <summary>
        /// 取得某个时间段的历史记录
        /// </summary>
        /// <param name="_feederID"></param>
        /// <param name="_carrierTime"></param>
        /// <returns></returns>
        DataTable GetCarrierHistoryDetail(int _feederID, DateTime carrierTime);
        #endregion

        #region MailQueue
        /// <summary>
        /// 获得某个邮件队列信息
        /// </summary>
        /// <returns></returns>
        DataRow GetMailQueue(int mailQueueID);


        /// <summary>
        /// 插入新的邮件队列记录
        /// </summary>
        /// <returns></returns>
        bool MailQueueInsert(MailQueue mq);

        /// <summary>
        /// 更新邮件队列记录
        /// </summary>
        /// <returns></returns>
        bool MailQueueUpdate(MailQueue mq);

        /// <summary>
        /// 删除邮件队列消息
        /// </summary>
        /// <returns></returns>
        bool MailQueueDelete(int mailQueueID);


        /// <summary>
        /// 获得没有发送的邮件
        /// </summary>
        /// <param name="topNumber"></param>
        /// <returns></returns>
        DataTable GetMailQueues(int topNumber);
        #endregion

        #region 邮件设置

        /// <summary>
        /// 插入邮件模板
        /// </summary>
        /// <returns></returns>
        bool MailTemplateInsert(MailTemplate mt);

        /// <summary>
        /// 更新邮件模板
        /// </summary>
        /// <returns></returns>
        bool MailTemplateUpdate(MailTemplate mt);

        /// <summary>
        /// 删除邮件模板
        /// </summary>
        /// <returns></returns>
        bool MailTemplateDelete(int id);


        /// <summary>
        /// 获取邮件模板的全部信息
        /// </summary>
        /// <returns></returns>
        DataTable GetMailTemplates();

        /// <summary>
        /// 获取所有配置信息
        /// </summary>
        /// <returns></returns>
        DataTable GetAllEmailTypes();

        /// <summary>
        /// 获取单个邮件模板信息
        /// </summary>
        /// <returns></returns>
        DataRow GetEmailType(int _id);

        /// <summary>
        /// 获取单个邮件模板信息
        /// </summary>
        /// <returns></returns>
        DataRow GetEmailType(string _emailType);

        /// <summary>
        /// 修改邮件类型
        /// </summary>
        /// <param name="ef"></param>
        /// <returns></returns>
        bool EmailFormatUpdate(EmailFormat ef);
        #endregion

        #region SiteTable
        /// <summary>
        /// 通过表名判断表是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool CheckHaveTable(string tableName);

        /// <summary>
        /// 建立新表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="idName"></param>
        /// <param name="isReverseColumn"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        bool CreateTable(DataTable dt, string idName, string[] typeName);

        /// <summary>
        /// 建立新表 默认ID为int类型
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="idName"></param>
        /// <param name="isReverseColumn"></param>
        /// <returns></returns>
        bool CreateTable(DataTable dt, string idName);

        /// <summary>
        /// 改变表中的各字段的值
        /// </summary>
        /// <returns></returns>
        bool AlterTable(string tableName, string columnName, string type);

        /// <summary>
        ///增加列，如果设置 type为空则为ntext类型不为空列失败，如果是非空列 添加时必须从后台显示输入 type 为非空时的类型 
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="columnname"></param>
        /// <param name="type"></param>
        bool AddColumnToTable(string tableName, string columnName, string type);

        /// <summary>
        /// 删除一列
        /// </summary>
        /// <returns></returns>
        bool DropColumnFromTable(string tableName, string columnName, string type);

        /// <summary>
        /// 删除一个表
        /// </summary>
        /// <returns></returns>
        bool DropTable(string tableName);
        #endregion

        #region GoodsExtend
        /// <summary>
        /// 取得某个GoodsExtend
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataRow GetGoodsExtend(string name);

        /// <summary>
        /// 取得某个GoodsExtend
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataRow GetGoodsExtend(int id);

        /// <summary>
        /// 插入商品扩展信息
        /// </summary>
        /// <param name="goodsExtend"></param>
        /// <returns></returns>
        void GoodsExtendInsert(ProductExtend goodsExtend);

        /// <summary>
        /// 更新商品扩展信息
        /// </summary>
        /// <param name="goodsExtend"></param>
        /// <returns></returns>
        void GoodsExtendUpdate(ProductExtend goodsExtend);

        /// <summary>
        /// 删除商品扩展信息
        /// </summary>
        /// <param name="goodsExtend"></param>
        void GoodsExtendDelete(ProductExtend goodsExtend);

        /// <summary>
        /// 获得所有的扩展
        /// </summary>
        /// <returns></returns>
        DataTable GetAllExtend();

        /// <summary>
        /// 找出所有启用的扩展key
        /// </summary>
        /// <returns></returns>
        DataTable GetSearchEnabledExtend();

        /// <summary>
        /// 切换开关
        /// </summary>
        /// <param name="goodsExtend"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool SwitchGoodsExtend(ProductExtend goodsExtend, string state);

        #endregion

        #region UserHabits
        /// <summary>
        /// 取得某个用户的习惯信息
        /// </summary>
        /// <param name="uh"></param>
        /// <returns></returns>
        DataRow GetUserHabit(int id);

        /// <summary>
        /// 插入用户习惯
        /// </summary>
        /// <param name="uh"></param>
        void UserHabitInsert(UserHabit uh);

        /// <summary>
        /// 更新用户的习惯，习惯内容可以为空
        /// </summary>
        /// <param name="uh"></param>
        void UserHabitUpdate(UserHabit uh);

        /// <summary>
        /// 删除一条习惯
        /// </summary>
        /// <param name="uh"></param>
        void UserHabitDelete(UserHabit uh);
        #endregion

        #region UserGroup

        /// <summary>
        /// 取得某个分组信息
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        DataRow InitUserGroup(int groupID);

        /// <summary>
        /// 取得某个分组信息
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        DataRow InitUserGroup(string groupName);

        /// <summary>
        /// 插入分组信息
        /// </summary>
        /// <param name="group"></param>
        bool UserGroupInsert(UserGroup group);

        /// <summary>
        /// 更新分组信息
        /// </summary>
        /// <param name="group"></param>
        bool UserGroupUpdate(UserGroup group);

        /// <summary>
        /// 删除一个组
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DeleteUserGroup(int id);

        /// <summary>
        /// 取得某个分组下的用户数量
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        int GetUsersCount(int groupID);

        /// <summary>
        /// 取得所有分组列表
        /// </summary>
        /// <returns></returns>
        DataTable GetAllUserGroups();

        /// <summary>
        /// 取得分组对应的用户列表
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        DataTable GetGroupMembers(UserGroup group);
        #endregion

        #region UserDetail

        /// <summary>
        /// 通过userID查找表UserDetail中的相关记录
        /// </summary>
        /// <returns></returns>
        DataRow GetUserDetail(int userID);

        /// <summary>
        /// 通过Email查找表UserDetail中的相关记录
        /// </summary>
        /// <returns></returns>
        DataRow GetUserDetail(string email);

        /// <summary>
        /// 增加会员详细资料
        /// </summary>
        /// <returns></returns>
        bool UserDetailInsert(UserDetail ud);

        /// <summary>
        /// 更新会员详细资料,如果email存在则返回false
        /// </summary>
        /// <returns></returns>
        bool UserDetailUpdate(UserDetail ud);
        #endregion

        #region UserControl
        /// <summary>
        /// 获取某个可视化控件
        /// </summary>
        /// <returns></returns>
        DataRow GetUserControl(int id);

        /// <summary>
        /// 获取所有可视化控件
        /// </summary>
        /// <returns></returns>
        DataTable GetUserControls();

        /// <summary>
        /// 插入新的可视化控件
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        bool UserControlInsert(Business.Control.UserControl uc);

        /// <summary>
        /// 更新可视化控件
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        bool UserControlUpdate(Business.Control.UserControl uc);

        /// <summary>
        /// 删除某个可视化控件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool UserControlDelete(int id);
        #endregion

        #region UserControlAttribute
        /// <summary>
        /// 取得某个控件属性描述
        /// </summary>
        /// <returns></returns>
        DataRow GetUserControlAttribute(int attributeID);

        /// <summary>
        /// 获取某个可视化控件的属性描述
        /// </summary>
        /// <returns></returns>
        DataTable GetUserControlAttributes(int userControlID);

        /// <summary>
        /// 获取所有可视化控件的属性描述
        /// </summary>
        /// <returns></returns>
        DataTable GetUserControlAttributes();

        /// <summary>
        /// 插入新的可视化控件属性描述
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        bool UserControlAttributeInsert(Business.Control.Attribute uc);

        /// <summary>
        /// 更新可视化控件属性描述
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        bool UserControlAttributeUpdate(Business.Control.Attribute uc);

        /// <summary>
        /// 删除可视化控件的某个属性
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool UserControlAttributeDelete(int id);
        #endregion

        #region UserControlBasicControl
        /// <summary>
        /// 获取某个可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        DataRow GetControlOfUserControl(int controlID);

        /// <summary>
        /// 获取某个可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        DataTable GetControlsOfUserControl(int userControlID);

        /// <summary>
        /// 获取所有可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        DataTable GetControlsOfUserControl();

        /// <summary>
        /// 插入可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        bool ControlOfUserControlInsert(BasicControl uc);

        /// <summary>
        /// 更新可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        bool ControlOfUserControlUpdate(BasicControl uc);

        /// <summary>
        /// 删除可视化控件的基本控件描述
        /// </summary>
        /// <returns></returns>
        bool ControlOfUserControlDelete(int id);
        #endregion

        #region Research

        /// <summary>
        /// 取得所有Research
        /// </summary>
        /// <returns></returns>
        DataTable GetResearch();

        /// <summary>
        /// 取得一个研究记录
        /// </summary>
        /// <returns></returns>
        DataRow GetResearch(int _id);

        /// <summary>
        /// 前台插入调查，
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        bool ResearchInsert(Research rs);

        /// <summary>
        /// 后台更新调查
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        bool ResearchUpdate(Research rs);

        /// <summary>
        /// 目前当前调查拥有的项目
        /// </summary>
        /// <returns></returns>
        int GetResearchItemCount(int _ID);


        /// <summary>
        /// Takes the ids as a single string rather than an int array. The caller therefore has to
        /// build that string in the format the implementation expects.
        /// </summary>
        bool ResearchUpdateForInc(string ids);

        /// <summary>
        /// Single-id counterpart of ResearchUpdateForInc.
        /// </summary>
        bool ResearchUpdateForIncBySelf(int _id);

        /// <summary>
        /// Writes the show state carried by the given Research object.
        /// </summary>
        bool ResearchUpdateForIsShow(Research rs);

        /// <summary>
        /// Deletes one survey by its id. The return value reports whether the delete succeeded.
        /// </summary>
        bool ResearchDelete(int id);

        #endregion

        #region ResearchItem

        /// <summary>
        /// Returns the items that belong to one survey, selected by the survey's id.
        /// </summary>
        DataTable GetResearchItemByResearchID(int _id);

        /// <summary>
        /// 取得所有可用调查项目
        /// </summary>
        /// <returns></returns>
        DataTable GetAllResearchItem();

        /// <summary>
        /// 取得所有可用调查项目
        /// </summary>
        /// <returns></returns>
        DataTable GetResearchItemByIsShow(int _id);

        /// <summary>
        /// 取得当前可用的调查题目
        /// </summary>
        /// <returns></returns>
        DataRow GetCurrentResearch();
        #endregion

        #region SalesPromotion
        /// <summary>
        /// 取得所有sp
        /// </summary>
        /// <returns></returns>
        DataTable GetSalesPromotions();

        /// <summary>
        /// 取得某个sp
        /// </summary>
        /// <returns></returns>
        DataRow GetSalesPromotion(int id);

        /// <summary>
        /// 插入一个sp
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        bool SalesPromotionInsert(SalesPromotion sp);

        /// <summary>
        /// 更新一个sp
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        bool SalesPromotionUpdate(SalesPromotion sp);

        /// <summary>
        /// 删除某个sp
        /// </summary>
        /// <param name="id"></param>
        bool SalesPromotionDelete(int id);

        /// <summary>
        /// 取得启用且针对全部商品的sp数量
        /// </summary>
        /// <returns></returns>
        int GetSalesPromotionCountByEnabledAndIsAllGoods();
        #endregion

        #region GiftCertificate
        /// <summary>
        /// 取得所有礼品卡信息
        /// </summary>
        /// <returns></returns>
        DataTable GetGiftCertificates();

        /// <summary>
        /// 取得某个礼品卡信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DataRow GetGiftCertificate(int id);

        /// <summary>
        /// 取得某个礼品卡信息通过序列号
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        DataRow GetGiftCertificate(string number);

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        bool GiftCertificateInsert(GiftCertificate gc);

        /// <summary>
        /// 更新礼品卡信息
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        bool GiftCertificateUpdate(GiftCertificate gc);

        /// <summary>
        /// Deletes one gift certificate by its id. Users attached to a certificate are added and
        /// removed through the separate GCAddUser and GCRemoveUser methods.
        /// </summary>
        bool GiftCertificateDelete(int id);


        /// <summary>
        /// 删除某个礼品卡中的某个用户
        /// </summary>
        /// <param name="gcid"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        bool GCRemoveUser(int gcid, int userID);

        /// <summary>
        /// 给某个礼品卡添加一个用户
        /// </summary>
        /// <param name="gcid"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        bool GCAddUser(int gcid, int userID, bool actication);

        /// <summary>
        /// 取得用户礼品卡
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        DataTable GetUserGiftCertificate(int userID);

        #endregion

        #region SalesPromotionResult
        /// <summary>
        /// 取得某个sp规则
        /// </summary>
        /// <param name="spID"></param>
        /// <returns></returns>
        DataTable GetSalesPromotionResultsBySPID(int SPType, int spID);

        /// <summary>
        /// 取得某个sp规则
        /// </summary>
        /// <param name="spID"></param>
        /// <returns></returns>
        DataTable GetSalesPromotionResultsBySPIDs(string SPIDs, int spType);

        /// <summary>
        /// Same shape as GetSalesPromotionResultsBySPIDs, but filters by result ids instead of
        /// promotion ids. Both the ids string and spType are needed to narrow the results.
        /// </summary>
        DataTable GetSalesPromotionResultsBySPRIDs(string sprIDs, int spType);

        /// <summary>
        /// 不能修该SP  “取得某个SPR的相关信息”
        /// </summary>
        /// <param name="sprID"></param>
        /// <returns></returns>
        DataRow GetSalesPromotionResult(int sprID);

        /// <summary>
        /// 取得某个sp下的某个sp结果
        /// </summary>
        /// <param name="sprID"></param>
        /// <param name="promotionResult"></param>
        /// <returns></returns>
        DataRow GetSalesPromotionResult(int spid, int promotionResult);

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="spr"></param>
        /// <returns></returns>
        bool SalesPromotionResultInsert(SalesPromotionResult spr);

        /// <summary>
        /// 更新内容
        /// </summary>
        /// <param name="spr"></param>
        /// <returns></returns>
        bool SalesPromotionResultUpdate(SalesPromotionResult spr);

        /// <summary>
        ///删除一条记录
        /// </summary>
        /// <param name="spr"></param>
        /// <returns></returns>
        bool SalesPromotionResultDelete(int id);
        #endregion

        #region ResearchItem
        /// <summary>
        /// 取得所有可用调查项目
        /// </summary>
        /// <returns></returns>
        DataTable GetResearchItem();

        /// <summary>
        /// 取得某个调查项目
        /// </summary>
        /// <returns></returns>
        DataRow GetResearchItem(int id);

        /// <summary>
        /// 插入一条调查项目
        /// </summary>
        /// <param name="ri"></param>
        /// <returns></returns>
        bool ResearchItemInsert(ResearchItem ri);

        /// <summary>
        /// 更新调查项目
        /// </summary>
        /// <param name="ri"></param>
        /// <returns></returns>
        bool ResearchItemUpdate(ResearchItem ri);

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool ResearchItemDelete(int id);

        /// <summary>
        /// 快速切换是否可见
        /// </summary>
        /// <returns></returns>
        bool SwitchResearchItem(ResearchItem ri, string state);
        #endregion

        #region SiteMessage


        /// <summary>
        /// 插入新的网站消息条目
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        bool SiteMessageInsert(SiteMessage sm);

        /// <summary>
        /// 更新网站消息条目
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        bool SiteMessageUpdate(SiteMessage sm);

        /// <summary>
        /// 删除某个消息条目
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        bool SiteMessageDelete(int messageID);

        /// <summary>
        /// 获得某个用户没有阅读的消息数量
        /// </summary>
        /// <param name="uID"></param>
        /// <returns></returns>
        int GetUserNewMessage(int uID);

        /// <summary>
        /// 获得某个消息
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        DataRow GetSiteMessage(int messageID);

        /// <summary>
        /// 获得某个消息的回复信息
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        DataTable GetSiteMessages(int parentID);

        /// <summary>
        /// 获得某个用户收取邮件的情况
        /// </summary>
        /// <param name="uID"></param>
        /// <param name="isOnlyNew"></param>
        /// <param name="isOnlyNoreply"></param>
        /// <returns></returns>
        DataTable GetUserRecivedSiteMessage(int uID, bool isOnlyNew, bool isOnlyNoreply);

        /// <summary>
        /// 获得某个用户发送邮件的情况
        /// </summary>
        /// <param name="uID"></param>
        /// <returns></returns>
        DataTable GetUserSendedSiteMessage(int uID);

        #endregion

        #region CustomerService
        /// <summary>
        /// 插入在线客服
        /// </summary>
        /// <param name="csIM"></param>
        /// <returns></returns>
        bool CustomerServiceIMInsert(IM csIM);

        /// <summary>
        /// 更新在线客服
        /// </summary>
        /// <param name="csIM"></param>
        /// <returns></returns>
        bool CustomerServiceIMUpdate(IM csIM);

        /// <summary>
        /// 删除在线客服
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool CustomerServiceIMDelete(int id);

        /// <summary>
        /// 获得某个在线客服
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DataRow GetCSIM(int id);

        /// <summary>
        /// 所有客户列表
        /// </summary>
        /// <returns></returns>
        DataTable GetAllCSIM(bool isShow);
        #endregion
    }
}
