using System;
using System.Data;
using System.Web;
using Utils = TalleLor.Components.Utils;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 在线管理软件类
	/// </summary>
	public class IM : DbBaseClass
	{

		//数据库实体
		int id = 0;
		string imNumber = "";
		string imName ="";
		string imageTip = "";
		/// <summary>
		/// New instances start with type 1, show mode 1 and shown. InitData overwrites these only
		/// when it is given a row.
		/// </summary>
		int imType = 1;
		int showMode = 1;
		bool isShow = true;

	    /// <summary>
	    /// 用于新建
	    /// </summary>
	    public IM(){}

	    /// <summary>
	    /// 用于根据Id主键查询相对应数据行
	    /// </summary>
	    /// <param name="_id">在线管理软件表ID</param>
	    public IM(int _id)
	    {
	        // The fetched row is kept in dataRow. A null row leaves the defaults in place and sets
	        // haveError.
	        dataRow = Provider.GetCSIM(_id);
	        InitData(dataRow);
	    }


	    /// <summary>
	    /// 用于初始话数据
	    /// </summary>
	    /// <param name="dr">数据行</param>
	    public IM(DataRow dr)
	    {
	        InitData(dr);
	    }

	    /// <summary>
	    /// 用于初始化数据
	    /// </summary>
	    /// <param name="drv"></param>
	    public IM(DataRowView drv)
	    {
	        InitData(drv);
	    }

	    /// <summary>
	    /// 初始化数据
	    /// </summary>
	    /// <param name="dr">数据行</param>
	    private void InitData(DataRow dr)
	    {
	        if (dr != null)
	        {
	            // Convert.ToInt32 and Convert.ToBoolean throw on a DBNull column, while ToString
	            // turns DBNull into an empty string. So only the text columns tolerate nulls.
	            id = Convert.ToInt32(dr["ID"]);
	            imNumber = dr["IMNumber"].ToString();
	            imName = dr["IMName"].ToString();
	            imageTip = dr["ImageTip"].ToString();
	            imType = Convert.ToInt32(dr["ImType"]);
	            showMode = Convert.ToInt32(dr["ShowMode"]);
	            isShow = Convert.ToBoolean(dr["IsShow"]);
	        }
	        else haveError = true;
	    }

	    /// <summary>
	    /// 初始化数据
	    /// </summary>
	    /// <param name="drv">数据行2</param>
	    private void InitData(DataRowView drv)
	    {
	        if (drv != null)
	        {
	            id = Convert.ToInt32(drv["ID"]);
	            imNumber = drv["IMNumber"].ToString();
	            imName = drv["IMName"].ToString();
	            imageTip = drv["ImageTip"].ToString();
	            imType = Convert.ToInt32(drv["ImType"]);
	            showMode = Convert.ToInt32(drv["ShowMode"]);
	            isShow = Convert.ToBoolean(drv["IsShow"]);
	        }
	    }

        /// <summary>
        /// 添加在线管理软件表
        /// </summary>
        /// <returns></returns>
		public bool Insert()
		{
			return Provider.CustomerServiceIMInsert(this);
		}

        /// <summary>
        /// 更新在线管理软件表
        /// </summary>
        /// <returns></returns>
		public bool Update()
		{
			return Provider.CustomerServiceIMUpdate(this);
		}

        /// <summary>
        /// 删除设定的在线管理软件表
        /// </summary>
        /// <returns></returns>
		public bool Delete()
		{
			// Uses the stored id, which stays 0 on an instance made with the parameterless
			// constructor.
			return Provider.CustomerServiceIMDelete(id);
		}

        /// <summary>
        /// 删除设定的在线管理软件表
        /// </summary>
        /// <param name="_id">在线管理软件表Id</param>
        /// <returns></returns>
		public bool Delete(int _id)
		{
			// Deletes by the given id regardless of this instance's own id.
			return Provider.CustomerServiceIMDelete(_id);
		}

        /// <summary>
        /// 获得在线管理软件列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllIM()
        {
            // Always passes false to the provider; use the overload to choose the flag.
            return Provider.GetAllCSIM(false);
        }

        /// <summary>
        /// 获得在线管理软件列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllIM(bool _isShow)
        {
            return Provider.GetAllCSIM(_isShow);
        }

        /// <summary>
        /// 获得在线管理软件表Id
        /// </summary>
        public int ID
        {
        	// Read-only, and only InitData assigns it, so a new instance carries 0.
        	get{ return id;}
        }

		/// <summary>
		/// 获得或设置软件编号
		/// </summary>
		public string IMNumber
		{
			get {return imNumber;}
			// Assigned text passes through Utils.GetFilterSql, but values loaded by InitData are
			// stored exactly as read.
			set {imNumber = Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 获得或设置软件名称
		/// </summary>
		public string IMName
		{
			get {return imName;}
			set {imName = Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 获得或设置鼠标经过显示的图片提示
		/// </summary>
		public string ImageTip
		{
			get {return imageTip;}
            set { imageTip = Utils.GetFilterSql(value); }
		}

		/// <summary>
		/// 获得或设置软件类型:1-QQ，2-MSN
		/// </summary>
		public int IMType
		{
			get {return imType;}
			set {imType = value;}
		}

		/// <summary>
		/// 获得或设置图片提示方式:1-鼠标浮动；2-点击处右
		/// </summary>
		public int ShowMode
		{
			get {return showMode;}
			set {showMode = value;}
		}

		/// <summary>
		/// 获得或设置是否显示
		/// </summary>
		public bool IsShow
		{
			get {return isShow;}
			set {isShow = value;}
		}

	}
}
