/*
 * Provides the base for syncing users between this system and a forum. The static Current property
 * reads Utils.ShopConfig.BbsType and returns a DvBbs or DzBbs instance, or a plain BbsBase for any
 * other value. The virtual hooks in the Interface region do nothing here, so sync behaviour comes
 * only from subclasses that override them. Callers set UserName, UserPassWord, UserID and
 * OldUserName on the instance before invoking a hook. The database provider is created lazily on
 * first use.
 */
using System.Data;
using TalleLor.Components.Utility;
using TalleLor.Components.DBProvider;
namespace TalleLor.Components.Business
{
	/// <summary>
	///提供与论坛操作的基类
	/// </summary>
	public class BbsBase
	{
		/// <summary>
		/// Shared scratch state for subclasses: these fields hold the rows or tables being worked
		/// on by a subclass's queries.
		/// </summary>
		protected DataSet dataSet = new DataSet();
		protected DataTable dataTable = new DataTable();
		protected DataRow dataRow;
		protected DataView dataView;
		protected DataRow[] dataRows;
		protected object dataCache;

		private IBbsProvider provider = null;

        #region    属性

        /// <summary>
        /// Created on first access via Utils.GetBbsDbProvider and reused for the life of the
        /// instance.
        /// </summary>
        protected IBbsProvider Provider
        {
            get
            {
                if (provider == null)
                {
                    provider = Utils.GetBbsDbProvider();
                }
                return provider;
            }
        }
		/// <summary>
		/// Subclasses set this when a lookup fails; callers read it through HaveError.
		/// </summary>
		protected bool haveError = false;
		protected bool isCache =false;
		protected string rowFilter = "";

		public bool HaveError
		{
			get
			{
				return haveError;
			}

			set
			{
				haveError = value;
			}
		}
		#endregion

	
		//接口定义
		#region 论坛基础属性

		public static BbsBase Current
		{
			
			get
			{
				// A new object is built on every read, so settings stored on one Current result
				// are not seen by the next.
				BbsBase curBaseBase = new BbsBase();

                // Value 1 selects DvBbs and 2 selects DzBbs; any other value keeps the plain
                // BbsBase, whose hooks are no-ops.
                switch (Utils.ShopConfig.BbsType)
				{
					case 1:
						curBaseBase = new DvBbs();
						break;
					case 2:
						curBaseBase = new DzBbs();
						break;
				
				}

				return curBaseBase;
			}
		}
		#endregion
		
		#region User

		//用户名
		private int userID = 0;
		private string userName=string.Empty;
		public string UserName
		{
			
			get
			{
				return userName;
			}

			set
			{
				userName=value;
			}
		}

		//用户密码
		private string userPassWord=string.Empty;
		public string UserPassWord
		{
			
			get
			{
				return userPassWord;
			}

			set
			{
				userPassWord=value;
			}
		}

		public int UserID
		{
			
			get
			{
				return userID;
			}

			set
			{
				userID=value;
			}
		}


		#endregion 

		#region 修正数据做准备
		/// <summary>
		/// Stored next to UserName for subclass use; nothing in this class reads it.
		/// </summary>
		private string oldUserName ="";
		public string OldUserName
		{
			
			get
			{
				return oldUserName;
			}

			set
			{
				oldUserName=value;
			}
		}

		#endregion
		


		#region 接口 Interface

		//初始化用户信息
		public virtual void InitUserFromBbsDb()
		{

		}

		//增加论坛与本系统相同用户接口
		public virtual void InsertAndUpdate(User u)
		{

		}

		//论坛同步本系统会员的属性
		public virtual void SetUserInfoToBbs(User u)
		{

		}

		//同步本系统的会员资料到论坛
		public virtual void UpdateBbsInfo(User u)
		{

		}


		//取出用户信息到本系统
		public virtual void GetBbsToUserInfo(string email)
		{

		}

		#endregion
		

		~BbsBase()
		{
			dataSet=null; 
			dataTable = null;
			dataView = null;	 
		}

		
	}
}
