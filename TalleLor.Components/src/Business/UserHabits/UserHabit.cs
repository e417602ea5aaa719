using System;
using System.Data;

namespace TalleLor.Components.Business.UserHabits
{
	/// <summary>
	/// UserHabit 的概要说明
	/// 用户常用习惯类
	/// </summary>
	public class UserHabit : DbBaseClass
	{		
		private static UserHabit current = null;
		private int id;
		private string lastCommData = "";
		private string[] lastCommDatas = null;
		private string[] defaultLastCommDatas = {"", "0||0", "", ""};
		private string[] splitStr = {"|||"};//不能与|| 重复(考虑到序列化级验证输入时文件类型的合法性)，需要注意的是，当这里修改后，需要在 GetLastCommDatas 函数中检验其值，以确保 lastCommDatas 正确

		private string sn = "UserHabit";
		private GoodsUnitLast goodsUnitLast = null;
		private GoodsClassLast goodsClassLast = null;
		private GoodsCountLast goodsCountLast = null;

		private string lastImageFolderLocation = null;
		

		/// <summary>
		/// 根据编号读取数据
		/// </summary>
		/// <param name="id">编号</param>
		public UserHabit(int id, bool isUserID)
		{
			InitData(Provider.GetUserHabit(id));
		}

		/// <summary>
		/// 根据编号读取数据
		/// </summary>
		/// <param name="id"></param>
		public UserHabit(int id)
		{
			// The cache key includes the id, so each id has its own cached row, reused until
			// Update removes it.
			object obj = Utility.Cache.GetCache(sn + id);
			
			DataRow dr;
			if (obj == null)
			{
				dr = Provider.GetUserHabit(id);
				Utility.Cache.AddCache(sn + id, dr);
			}
			else
			{
				dr = (DataRow)obj;
			}

			InitData(dr);
		}

		/// <summary>
		/// 读取数据
		/// </summary>
		/// <param name="dr"></param>
		private void InitData(DataRow dr)
		{
			// With no row, id stays 0 and lastCommData stays empty, so parsing falls back to the
			// defaults.
			if (dr != null)
			{
				id = Convert.ToInt32(dr["id"]);
				lastCommData = dr["lastCommData"].ToString();
			}
			//注：此处不能抛出异常，因为下面可能要调用类添加记录，如果抛出异常就不能正确执行了
		}

		/// <summary>
		/// 解析上次常用信息
		/// </summary>
		/// <param name="_lastCommData">要解析的字符串</param>
		/// <returns>上次常用信息列表</returns>
		private string[] GetLastCommDatas(string _lastCommData)
		{
			string[] result;
			string[] tmp = Utils.Split(_lastCommData, splitStr[0]);

			// With fewer than four parts, the parsed parts overwrite the front of the defaults, so
			// "a|||b" gives {"a", "b", "", ""}. Four or more parts are returned as split. Either
			// way, indexes 0 to 3 exist.
			if (tmp.Length != defaultLastCommDatas.Length &&  tmp.Length < defaultLastCommDatas.Length)
			{
				tmp.CopyTo(defaultLastCommDatas, 0);
				result = defaultLastCommDatas;
			}
			else
			{
				result = tmp;
			}
			return result;
		}

		/// <summary>
		/// 重新初始化lastCommDatas字符串
		/// </summary>
		public void ReInitLastCommDataString()
		{
			// Goes through the LastCommData setter, which filters the joined string and re-parses
			// lastCommDatas from it.
			LastCommData = String.Join(splitStr[0], lastCommDatas);
		}


		/// <summary>
		/// 刷新基本信息
		/// </summary>
		public void Update()
		{
			// The shared instance and cached row are cleared first, so later reads reload the
			// saved record instead of the old one.
			current = null;
			Utility.Cache.RemoveCache(sn + id);
			Provider.UserHabitUpdate(this);
		}


		/// <summary>
		/// 当目录删除时，更新当前记录中可能包含的目录信息
		/// </summary>
		/// <param name="deletedFolderName"></param>
		/// <param name="userID"></param>
		public static void RefreshLastImageFolderLocation(string deletedFolderName, int userID)
		{
			UserHabit habit = GetCurrent(userID);
						
			// The compare ignores case, and the record is written only when the stored folder
			// matches.
			if (String.Compare(habit.LastImageFolderLocation, deletedFolderName, true) == 0)
			{
				habit.LastImageFolderLocation = "";
				habit.Update();
			}
		}

		/// <summary>
		/// 获取当前用户习惯
		/// </summary>
		/// <param name="userID"></param>
		/// <returns></returns>
		public static UserHabit GetCurrent(int userID)
		{
			// One instance is kept and shared until another user asks for theirs.
			if (current == null || current.ID != userID)
			{
				current = new UserHabit(userID, true);
			}
			return current;
		}


		/// <summary>
		/// 基本信息编号
		/// </summary>
		public int ID
		{
			get{return id;}
			set{id = value;}
		}

		/// <summary>
		/// 上次常用信息
		/// </summary>
		public string LastCommData
		{
			get{return lastCommData;}
			set
			{
				lastCommData = Utils.GetFilterSql(value);
				lastCommDatas = GetLastCommDatas(lastCommData);
			}
		}

		public string[] LastCommDatas
		{
			get
			{
				if (lastCommDatas == null)
				{
					lastCommDatas = GetLastCommDatas(this.lastCommData);
				}

				return lastCommDatas;
			}
			set
			{
				lastCommDatas = value;
			}
		}

		/// <summary>
		/// 定义的商品最后一个单元
		/// </summary>
		public GoodsUnitLast GoodsUnitLast
		{
			get
			{
				if (goodsUnitLast == null)
				{
					goodsUnitLast = new GoodsUnitLast(this);
				}
				return goodsUnitLast;
			}
			set
			{
				goodsUnitLast = value;
			}
			
		}

		/// <summary>
		/// 定义的商品最后一个类别
		/// </summary>
		public GoodsClassLast GoodsClassLast
		{
			get
			{
				if (goodsClassLast == null)
				{
					goodsClassLast = new GoodsClassLast(this);
				}
				return goodsClassLast;
			}
			set
			{
				goodsClassLast = value;
			}
			
		}

		/// <summary>
		/// 定义的商品最后一个数量
		/// </summary>
		public GoodsCountLast GoodsCountLast
		{
			get
			{
				if (goodsCountLast == null)
				{
					goodsCountLast = new GoodsCountLast(this);
				}
				return goodsCountLast;
			}
			set
			{
				goodsCountLast = value;
			}
			
		}


		



		public string LastImageFolderLocation
		{
			get
			{
				// Slot 3 is read only once. Later changes through LastCommData do not refresh this
				// field.
				if (lastImageFolderLocation == null)
				{
					lastImageFolderLocation = LastCommDatas[3];
				}
				return lastImageFolderLocation;
			}
			set
			{
				// GetLastCommDatas pads to at least four entries, so slot 3 exists after parsing.
				LastCommDatas[3] = value;
				ReInitLastCommDataString();
				// This field keeps the value as given, while the saved string passes through
				// GetFilterSql.
				lastImageFolderLocation = value;
			}
		}

		
	}
}
