using System;
using System.Data;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 会员收藏夹（CYVORIA_Favorite）
	/// </summary>
	public class Favorite : DbBaseClass
	{
		private int favoriteID = 0;
		private int userID = 0;
		private int goodsID = 0;
		private DateTime joinDate = DateTime.Now;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Favorite()
		{
		}

		/// <summary>
		/// 按收藏ID实例化
		/// </summary>
		public Favorite(int favoriteID)
		{
			dataRow = Provider.GetFavorite(favoriteID);
			if (dataRow != null)
			{
				this.favoriteID = Convert.ToInt32(dataRow["FavoriteID"]);
				userID = Convert.ToInt32(dataRow["UserID"]);
				goodsID = Convert.ToInt32(dataRow["GoodsID"]);
				joinDate = Convert.ToDateTime(dataRow["JoinDate"]);
			}
			else haveError = true;
		}

		/// <summary>
		/// 收藏ID
		/// </summary>
		public int FavoriteID
		{
			get { return favoriteID; }
		}
		/// <summary>
		/// 会员ID
		/// </summary>
		public int UserID
		{
			get { return userID; }
			set { userID = value; }
		}
		/// <summary>
		/// 商品ID
		/// </summary>
		public int GoodsID
		{
			get { return goodsID; }
			set { goodsID = value; }
		}
		/// <summary>
		/// 收藏时间
		/// </summary>
		public DateTime JoinDate
		{
			get { return joinDate; }
		}

		/// <summary>
		/// 加入收藏
		/// </summary>
		public bool Insert()
		{
			return Provider.FavoriteInsert(this);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool Delete()
		{
			return Provider.FavoriteDelete(favoriteID);
		}

		/// <summary>
		/// 会员收藏的商品
		/// </summary>
		public DataTable AdminFavoriteInfo(int uID)
		{
			return Provider.GetFavoriteByUserID(uID);
		}
	}
}
