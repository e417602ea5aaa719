/*
 * Holds one mail template row and also serves as a lookup over all templates. All rows are read
 * once into a shared cache entry; Insert, Update and Delete each clear that entry so the next read
 * reloads from the provider. The indexer and the Register and OrderForCustomer properties find
 * templates by ID in a per-instance map built from the cached rows.
 */
using System;
using System.Data;
using Utils = TalleLor.Components.Utils;
using Cache = TalleLor.Components.Utility.Cache;
using System.Collections;
namespace TalleLor.Components.Business
{
	/// <summary>
	/// 邮件模板类
	/// </summary>
	public class MailTemplate : DbBaseClass
	{

		int mTID =0;
		string name=string.Empty;
		string content=string.Empty;
		string backup=string.Empty;
		string defaultContent=string.Empty;
		string explan=string.Empty;

		/// <summary>
		/// Map from template ID to MailTemplate, filled on the first indexer use and not rebuilt
		/// after a cache clear.
		/// </summary>
		Hashtable templates;

		static string[] cacheNames={"AllMailTemplate"};
		
		public MailTemplate(){}

		public MailTemplate(int id)
		{
			// Set first so the requested ID survives when no row matches; InitData then only sets
			// haveError.
			this.mTID = id;
			InitData(FindTemplateRow(id));
		}

		public MailTemplate(DataRow dr)
		{
			InitData(dr);
		}

		private DataRow FindTemplateRow(int id)
		{
			foreach(DataRow dr in GetTemplates().Rows)
			{
				if(Convert.ToInt32(dr["mtID"]) == id) return dr;
			}
			return null;
		}

		private void InitData(DataRow dr)
		{
			if(dr != null)
			{
				ID = Convert.ToInt32(dr["mtID"]);
				name = dr["name"].ToString();
				content = dr["content"].ToString();
				DefaultContent = dr["DefaultContent"].ToString();
				backup = dr["backup"].ToString();
				explan = dr["explan"].ToString();
			}
			else haveError=true;
		}

		public void Update()
		{
			Provider.MailTemplateUpdate(this);
			// Cleared after the write so the next GetTemplates call reloads from the provider.
			Cache.RemoveCache(cacheNames[0]);
		}

		public void Insert()
		{
			Provider.MailTemplateInsert(this);
			Cache.RemoveCache(cacheNames[0]);
		}

		public void Delete()
		{
			Provider.MailTemplateDelete(ID);
			Cache.RemoveCache(cacheNames[0]);
		}

		public DataTable GetTemplates()
		{
			DataTable templates;
			object tt = Cache.GetCache(cacheNames[0]);
			if( tt == null)
			{
				templates = Provider.GetMailTemplates();
				// A null result is replaced by an empty table, which is cached too, so lookups
				// find nothing until a write clears the entry.
				if( templates == null)	templates = new DataTable();
				Cache.AddCache(cacheNames[0], templates, 999999);
				
			}
			else templates = (DataTable) tt;
			return templates;
		}

		private void InitTemplate()
		{
			DataTable dt = GetTemplates();
			templates = new Hashtable();
			foreach(DataRow dr in dt.Rows)
			{
				MailTemplate template = new MailTemplate(dr);
				// Keyed by boxed int ID, so a later row with the same ID replaces an earlier one.
				templates[template.ID] = template;
			}
			
		}

		private string getTemplate(int index)
		{
			MailTemplate t = this[index];
			string s = "";
			if( t!=null)
				s = t.Content;
			return s;
		}
		
		private void setTemplate(int index, string _value)
		{
			MailTemplate t = this[index];
			// t is used without a null check, so the ID must exist in the map; Update then saves
			// and clears the cache.
			t.Content = _value;
			t.Update();
		}

		public MailTemplate this[int index]
		{
			get
			{
				if(templates == null)	InitTemplate();
				object m = templates[index];
				MailTemplate t = null;
				if( m ==null )
				{
					// A missing ID throws only in debug mode; otherwise null is returned and
					// getTemplate turns it into an empty string.
					if(Utils.IsDebug) 
						throw new Exception("模板内容为空!");
				}
				else
				{
					if( m is MailTemplate)
					{
						t = (MailTemplate) m;
					}
					else
					{
						throw new Exception("缓存类型错误!");
					}
				}
				return t;
			}
		}

		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			get{return mTID;}
			set{mTID = value;}
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		
		/// <summary>
		/// 内容
		/// </summary>
		public string Content
		{
			get{return content;}
			set{content= value;}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string Backup
		{
			get{return backup;}
			set{backup= value;}
		}
		
		/// <summary>
		/// 默认内容
		/// </summary>
		public string DefaultContent
		{
			get{return defaultContent;}
			set{defaultContent= value;}
		}

		/// <summary>
		/// 说明
		/// </summary>
		public string Explan
		{
			get{return explan;}
			set{explan= value;}
		}


		#region 常用模板的调用

		public static MailTemplate Current
		{
			get
			{
				// Each access returns a new instance, so each use builds its own map from the
				// cache.
				return new MailTemplate();
			}
		}

		public string Register
		{
			// Register reads and writes template ID 1; OrderForCustomer below uses ID 2.
			get{return getTemplate(1);}
			set{setTemplate(1,value);}
		}

		public string OrderForCustomer
		{
			get{return getTemplate(2);}
			set{setTemplate(2,value);}
		}
		

		#endregion    

	}
}
