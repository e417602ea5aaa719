/*
 * Loads, queries and changes visitor messages, each with a nickname, contact details, content and
 * an optional reply. Each constructor first reads the leave-word cache setting, which decides
 * where every read comes from. With caching on, reads filter one full table held in the shared
 * cache and loaded from the provider on the first miss. With caching off, reads go straight to the
 * provider. Insert, Update and Delete write through the provider and then drop the cached table,
 * so the next read reloads it.
 */
using System;
using System.Data;
using TalleLor.Components;
using TalleLor.Components.Configs;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
	public class Board : DbBaseClass
	{
		private int leaveID = 0;
		private string nickName="";
		private string email="";
		private string telephone="";
		private	string ip="";
		private string content="";
		private string replyContent="";
		private bool isReply = false;
		private	DateTime leaveDate = DateTime.Now;
		private	DateTime replyDate = DateTime.Now;
		private string state ="";
		private string keywords ="";
		/// <summary>
		/// The key starts with the host name, so each site keeps its own cached table.
		/// </summary>
		string dataLeaveWord = Utils.GetHostName()+"_dataLeaveWord"; //网站唯一标识

		public Board()
		{
			CheckCache();
		}

		/// <summary>
		/// CheckCache must run before the lookup because isCache picks the source. If no row
		/// matches, InitData(dr) sets haveError and the fields keep their defaults.
		/// </summary>
		public Board( int id )
		{
			CheckCache();
			leaveID = id;
			if( isCache == true )
			{
				dataRow = this.LeaveWordCache();
			}
			else
			{
				dataRow = Provider.GetLeaveWord(this);
			}
			InitData(dataRow);
		}

		/// <summary>
		/// Finds the row in the cached full table. When nothing matches, the dataRow field is
		/// returned as it already stood.
		/// </summary>
		private DataRow LeaveWordCache()
		{
			InitData();
			if( dataTable != null )
			{
				// leaveID is an int, so the filter is a plain number expression such as
				// "LeaveID=42" and needs no quoting.
				dataRows = dataTable.Select("LeaveID="+leaveID);
				if( dataRows.Length>0 )
				{
					dataRow = dataRows[0];
				}
			}
			return dataRow;
		}


		/// <summary>
		/// On a hit, the cached object is cast to DataTable. On a miss, all messages are loaded and
		/// cached, but only when the provider returned a table.
		/// </summary>
		private	void InitData()
		{
			dataCache = TalleLor.Components.Utility.Cache.GetCache( dataLeaveWord );
			if( dataCache != null )
			{
				dataTable = (DataTable)dataCache;
			}
			else
			{
				dataTable = Provider.GetLeaveWord();
				if( dataTable != null )
				{
					TalleLor.Components.Utility.Cache.AddCache( dataLeaveWord, dataTable );
				}
			}
		}

		/// <summary>
		/// A DBNull in LeaveID, IsReply or either date column makes its Convert call throw instead
		/// of taking the null branch.
		/// </summary>
		private	void InitData( DataRow dr )
		{
			if( dr != null )
			{
				this.leaveID = Convert.ToInt32(dr["LeaveID"]);
				this.nickName = dr["NickName"].ToString();
				this.email = dr["Email"].ToString();
				this.telephone = dr["Telephone"].ToString();
				this.ip = dr["IP"].ToString();
				this.content = dr["Content"].ToString();
				this.replyContent = dr["ReplyContent"].ToString();
				this.isReply = Convert.ToBoolean(dr["IsReply"]);
				this.leaveDate = Convert.ToDateTime(dr["LeaveDate"]);
				this.replyDate = Convert.ToDateTime(dr["ReplyDate"]);

			}
			else
			{
				haveError = true;
			}
		}





		/// <summary>
		/// 查询留言,可根据留言标题或内容查询
		/// </summary>
		public DataTable SearchLeaveWord()
		{
			// Always queries the provider, even when caching is on.
			dataTable = Provider.SearchLeaveWord(this);
			return dataTable;
		}

		/// <summary>
		/// 得到所有的留言
		/// </summary>
		public DataTable GetLeaveWords()
		{	
			if( isCache == true )
			{
				dataTable = GetLeaveWordsCache();
			}
			else
			{
				dataTable = Provider.GetLeaveWord();
			}
			return Provider.GetLeaveWord();
		}

		/// <summary>
		/// 在缓存中得到所有的留言
		/// </summary>
		private DataTable GetLeaveWordsCache()
		{
			InitData();
			return dataTable;
		}

		/// <summary>
		/// 得到当前用户的临时的留言!
		/// </summary>
		/// <param name="userEmail"></param>
		public DataTable GetTempLeaveWord( string userEmail )
		{	
			// Assigns the field directly, so the value does not pass through the Email setter's
			// replacement.
			this.email = userEmail;
			if( isCache == true )
			{
				dataTable = this.GetTempLeaveWordCache();
			}
			else
			{
				dataTable = Provider.GetTempLeaveWord(this);
			}
			return dataTable;
		}

		/// <summary>
		/// 得到当前用户的临时的留言!
		/// </summary>
		private DataTable GetTempLeaveWordCache()
		{
			InitData();
			if( dataTable != null )
			{
				// Doubling single quotes keeps the value inside the filter literal: O'Neil becomes
				// O''Neil. A null email filters on an empty string.
				string filterEmail = this.email == null ? "" : this.email.Replace("'", "''");
				dataRows = dataTable.Select("Email='"+filterEmail+"'");
				dataTable = Utils.GetConvertDataRowToDataTable( dataRows );
			}
			return dataTable;
		}

		/// <summary>
		/// 得到显示在首页上的留言
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetIndexLeaveWord()
		{
			if( isCache == true )
			{
				dataTable = this.GetIndexLeaveWordCache();
			}
			else
			{
				dataTable = Provider.GetIndexLeaveWord();
			}
			return dataTable;
		}

		/// <summary>
		/// 得到显示在首页上的留言
		/// </summary>
		/// <returns>DataTable</returns>
		private DataTable GetIndexLeaveWordCache()
		{
			InitData();
			if( dataTable != null )
			{
				// Only messages that have been replied to are shown on the index page.
				dataRows = dataTable.Select("IsReply = true");
				dataTable = Utils.GetConvertDataRowToDataTable( dataRows );
			}
			else
			{
				dataTable = null;
			}
			return dataTable;
		}

		/// <summary>
		/// 插入新的留言
		/// </summary>
		public bool Insert()
		{
			Provider.LeaveWordInsert( this );
			// The cache is dropped only after the provider call, so a provider exception leaves
			// the cached table in place.
			RemoveCache();
			return true;
		}

		/// <summary>
		/// 更新留言（如管理员回复留言内容等）
		/// </summary>
		public bool Update()
		{
			Provider.LeaveWordUpdate( this );
			RemoveCache();
			return true;
		}

		/// <summary>
		/// 删除留言
		/// </summary>
		public bool Delete()
		{
			Provider.LeaveWordDelete( ID );
			RemoveCache();
			return true;
		}

		/// <summary>
		/// Does nothing when caching is off, since no table was cached then.
		/// </summary>
		private	void RemoveCache()
		{
			if( isCache ) TalleLor.Components.Utility.Cache.RemoveCache( dataLeaveWord );
		}

		private void CheckCache()
		{
			CacheConfig cacheConfig = new CacheConfig();
			// The enum member's name is the key looked up in the cache configuration.
			isCache = cacheConfig.CheckCache( CacheConfigNames.LeaveWord.ToString() );
		}


		public int ID
		{
			get{ return leaveID;}
			set{ leaveID = value; }
		}

		public string NickName
		{
			get{return nickName;}
			// Every string setter stores the value after Utils.GetReplacedSqlString.
			set{nickName = Utils.GetReplacedSqlString(value);}
		}

		public string Email
		{
			get{return email;}
			set{email = Utils.GetReplacedSqlString(value);}			
		}

		public string Telephone
		{
			get{return telephone;}
			set{telephone = Utils.GetReplacedSqlString(value);}			
		}

		public string IP
		{
			get{return ip;}
			set{ip = Utils.GetReplacedSqlString(value);}
		}

		public string Content
		{
			get{return content;}
			set{content = Utils.GetReplacedSqlString(value);}			
		}

		public string ReplyContent
		{
			get{return replyContent;}
			set{replyContent = Utils.GetReplacedSqlString(value);}			
		}
		
		public bool IsReply
		{
			get{return isReply;}
			set{isReply = value;}						
		}

		public DateTime LeaveDate
		{
			get{return leaveDate;}
			set{leaveDate=value;}
		}

		public DateTime ReplyDate
		{
			get{return replyDate;}
			set{replyDate = value;}
		}

		public string State
		{
			get{return state;}
			set{state = value;}
		}

		public string Keywords
		{
			get{return keywords;}
			set{keywords = value;}
		}
	}
}
