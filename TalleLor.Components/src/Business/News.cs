using System;
using System.Web;
using System.Data;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
    /// <summary>
	/// News ¿âÊôÐÔ£º
	/// </summary>
	public class News : TalleLor.Components.Business.DbBaseClass
	{
		/// <summary>
		/// 0 marks an article not yet stored; InsertAndUpdate inserts while it is 0 and updates
		/// otherwise.
		/// </summary>
		private int articleID	= 0;
		private int	parentID;
		private NewsCategory arc;
		/// <summary>
		/// ±ê¼ÇID£º
		/// </summary>
		public int ID
		{
			set{ articleID = value; }
			get{ return articleID; }
		}
		/// <summary>
		/// ±êÌâ£º
		/// </summary>
		public int ParentID
		{
			set{ parentID = value; }
			get{ return parentID; }
		}
		/// <summary>
		/// ±êÌâ£º
		/// </summary>
		private string title = string.Empty;
		/// <summary>
		/// ±êÌâ£º
		/// </summary>
		public string Title
		{
			set{ title = value; }
			get{ return title; }
		}
		/// <summary>
		/// ¹Ø¼ü×Ö£º
		/// </summary>
		private string keyword = string.Empty;
		/// <summary>
		/// ¹Ø¼ü×Ö£º
		/// </summary>
		public string Keyword
		{
			set{ keyword = value; }
			get{ return keyword; }
		}
		/// <summary>
		/// ÃèÊö£º
		/// </summary>
		private string description = string.Empty;
		/// <summary>
		/// ÃèÊö£º
		/// </summary>
		public string Description
		{
			set{ description = value; }
			get{ return description; }
		}
		/// <summary>
		/// ÄÚÈÝ£º
		/// </summary>
		private string content	= string.Empty;
		/// <summary>
		/// ÄÚÈÝ£º
		/// </summary>
		public string Content
		{
			set{ content = value; }
			get{ return content; }
		}
		/// <summary>
		/// ÅÅÐò£º
		/// </summary>
		private int orders		= 0;
		/// <summary>
		/// ÅÅÐò£º
		/// </summary>
		public int Orders
		{
			set{ orders = value; }
			get{ return orders; }
		}

		/// <summary>
		/// ÊÇ·ñÖÃ¶¥£º
		/// </summary>
		private bool isTop		= false;
		/// <summary>
		/// ÊÇ·ñÖÃ¶¥£º
		/// </summary>
		public bool IsTop
		{
			set{ isTop = value; }
			get{ return isTop; }
		}
		/// <summary>
		///Ìí¼ÓÈÕÆÚ£º
		/// </summary>
		private DateTime joinDate	= DateTime.Now;
		/// <summary>
		/// Ìí¼ÓÈÕÆÚ£º
		/// </summary>
		public DateTime JoinDate
		{
			set{ joinDate = value; }
			get{ return joinDate; }
		}
		/// <summary>
		/// Á¬½Ó£º
		/// </summary>
		private string compositorType = "";
		/// <summary>
		/// ÊÇ·ñÌø×ª£º
		/// </summary>
		public string CompositorType
		{
			set{ compositorType = value; }
			get{ return compositorType; }
		}
		/// <summary>
		/// Á¬½Ó£º
		/// </summary>
		private int browseTime = 0;
		/// <summary>
		/// ä¯ÀÀ´ÎÊý£º
		/// </summary>
		public int BrowseTime
		{
			set{ browseTime = value; }
			get{ return browseTime; }
		}

		/// <summary>
		/// ÁÐ±í²Ù×÷´ÎÊý
		/// </summary>
		private int listCount = 10;
		/// <summary>
		/// ÁÐ±í²Ù×÷´ÎÊý
		/// </summary>
		public int ListCount
		{
			set{ listCount = value; }
			get{ return listCount; }
		}

		/// <summary>
		///ÀàÄ¿À¸Ä¿
		/// </summary>
		private string classIDStr = "";
		/// <summary>
		/// ¶àÀà±ð
		/// </summary>
		public string ClassIDStr
		{
			set{ classIDStr = value; }
			get{ return classIDStr; }
		}



		
		/// ¼ÇÂ¼ÎÄ¼þ
		private string dataArticle = Utils.GetHostName() + "_Article";

		/// <summary>
		/// ¹¹Ôìº¯Êý
		/// </summary>
		public News() 
		{
			// Caching is switched off here, so RemoveCache clears nothing unless isCache is set to
			// true afterwards.
			CheckCache();
		}
		/// <summary>
		/// ¹¹Ôìº¯Êý(¸æÖªÑ¡Ôñ¼ÇÂ¼ID£¬»ñÈ¡Ö¸¶¨¼ÇÂ¼Ö®ÊôÐÔ)
		/// </summary>
		/// <param name="id">¼ÇÂ¼ID</param>
		public News(int id) 
		{
			CheckCache();
			// With id 0 no row is fetched and the inherited dataRow is passed on as it is; a null
			// row leaves every property at its default.
			if(id!=0)
			{
				dataRow = Provider.GetArticle(id);
			}
			InitData(dataRow);
		}
		/// <summary>
		/// ³õÊ¼»¯¼ÇÂ¼£¬²¢½«¼ÇÂ¼ÖµÐ´ÈëÊôÐÔ¡£
		/// </summary>
		/// <param name="dr">¼ÇÂ¼</param>
		private void InitData(DataRow dr)
		{
			if(dr!=null)
			{
				// Convert.ToInt32, ToBoolean and ToDateTime throw on a DBNull column, while
				// ToString turns DBNull into an empty string.
				articleID = Convert.ToInt32(dr["articleID"]);
				parentID = Convert.ToInt32(dr["parentID"]);
				title		= dr["title"].ToString();
				keyword		= dr["keyWord"].ToString();
				description	= dr["description"].ToString();
				content		= dr["content"].ToString();
				orders		= Convert.ToInt32(dr["orders"]);
				isTop		= Convert.ToBoolean(dr["IsTop"]);
				joinDate	= Convert.ToDateTime(dr["JoinDate"]);
				browseTime	= Convert.ToInt32(dr["BrowseTime"]);
			}
		}
		/// <summary>
		/// Ìí¼ÓÐÂ¼ÇÂ¼
		/// </summary>
		public bool Insert()
		{
			// The cache entry is removed only after the provider call returns. Failure can only
			// surface as an exception from the provider, so the result is always true.
			Provider.ArticleInsert(this);
			RemoveCache();
			return true;
		}
		/// <summary>
		/// ¸üÐÂ¼ÇÂ¼
		/// </summary>
		public bool Update()
		{
			Provider.ArticleUpdate(this);
			RemoveCache();
			return true;
		}


		/// <summary>
		/// É¾³ý¼ÇÂ¼
		/// </summary>
		public bool Delete()
		{
			Provider.ArticleDelete(this);
			RemoveCache();
			return true;
		}
		/// <summary>
		/// Ìø×ª¼ÇÂ¼
		/// </summary>
		public void Compositor()
		{
			// The provider receives the whole object, and the cached list is dropped because the
			// order may have changed.
			Provider.SwitchArticle(this);
			RemoveCache();
		}

		/// <summary>
		/// ´æÔÚÔÚÊý¾Ý¿â£ºUpdate£¬²»´æÔÚ£ºInsert£»
		/// </summary>
		/// <returns></returns>
		public bool InsertAndUpdate()
		{
			// ID 0 is the only signal for a new record. A nonzero ID that has no row still goes to
			// Update.
			if(articleID == 0)
			{
                this.Insert();
			}
			else
			{
				this.Update();
			}
			return true;
		}

		/// <summary>
		/// ·µ»ØÃ³ÌåÐÅÏ¢±í£»
		/// </summary>
		/// <param name="_parentID">·¢²¼´ÎÊý</param>
		/// <returns>Êý¾ÝÊý£»</returns>
		public PageDataSource GetArticle( string _title, int _parentID, int topNumber, int currentPage )
		{
			// A parent of 0 keeps the current ClassIDStr as the filter. Any other parent replaces
			// ClassIDStr with that category's ids.
			string		idStr	= GetClassIDStr( _parentID );
			return Provider.GetArticles( _title, idStr, topNumber, currentPage );
		}
		public PageDataSource GetArticle( string _title, int topNumber, int currentPage )
		{
			// Parent 0 means no new category filter; the existing ClassIDStr still applies.
			return GetArticle( _title, 0, topNumber, currentPage );
		}
		public PageDataSource GetArticle( int _parentID, int topNumber, int currentPage )
		{
			// A null title is passed to the provider as it is.
			return GetArticle( null, _parentID, topNumber, currentPage );
		}
		public PageDataSource GetArticle( int topNumber, int currentPage )
		{
			return GetArticle( null, 0, topNumber, currentPage );
		}

		/// <summary>
		/// Çå³ý»º´æÆ¬¶Î
		/// </summary>
		private void RemoveCache()
		{
			if( isCache )	Cache.RemoveCache( dataArticle );
		}

		/// <summary>
		/// ¼ÓÆä²Ù×÷´ÎÊý
		/// </summary>
		public void SetBrowseTime()
		{
			// The whole record is written back, so any unsaved edits to other properties are
			// stored too. The cache is not cleared here.
			browseTime ++;
			Provider.ArticleUpdate( this );
		}

		/// <summary>
		/// ¼ì²é»º´æÆ¬¶Î
		/// </summary>
		private void CheckCache()
		{
			isCache = false;
		}

		//ÅÐ¶ÏµÄÀàÄ¿ÊÇ·ñÔÚ¸ÃÀàÄ¿µÄ×ÓÀàÄ¿Àï
		private string GetClassIDStr( int _parentID)
		{
			//·µ»Ø×ÓÀàid
			if(_parentID != 0)
			{
				arc	= new NewsCategory();
				// This overwrites the ClassIDStr property as a side effect; for example, ids 3, 7
				// and 9 become "3,7,9".
				classIDStr	= string.Join( ",", arc.GetArticleClassID( _parentID ) );
			}

			string idStr	= classIDStr;
			// Only the exact string "0" becomes null. An empty string is passed on unchanged.
			if(idStr == "0") idStr = null;
			return idStr;
		}
	}
}
