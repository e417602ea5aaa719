/*
 * Represents one goods category and answers tree queries over the full category table. That table
 * comes from the provider and is cached under a per-host key; because CheckCache sets isCache to
 * true, lookups filter the cached copy in memory. Insert, Update, Delete and SwitchGoodsClass
 * write through the provider and then drop the cache, so the next read reloads it. The class also
 * renders categories as dropdown items, an HTML breadcrumb and JavaScript arrays. Many methods
 * reassign the shared dataTable and dataRows fields, so each call overwrites what the previous one
 * left there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components.Utility;
using TalleLor.Components.DBProvider;

namespace TalleLor.Components.Business
{
	public class Category : DbBaseClass
	{
		private int classID =0;
		private string classname=string.Empty;
		private int parentid=0;
		private int rootid=0;
		/// <summary>
		/// Comma-separated ancestor IDs; GetChildGoods matches on it to find descendants.
		/// </summary>
		private string parentstr="0";
		private int child=0;
		private int depth=0;
		/// <summary>
		/// Loaded from the "hidden" column; GetChildClass keeps rows with hidden = true when hidden
		/// rows are excluded.
		/// </summary>
		private bool show = true;
		private int orders=0;
		private int articleClassID =0;
		/// <summary>
		/// Output buffer that ListClass builds up across its recursive calls.
		/// </summary>
		private string ClassStr = "";
		/// <summary>
		/// The cache key is prefixed with the host name, so each host gets its own cached table.
		/// </summary>
		private readonly string dataClass = Utils.GetHostName() + "_" + "dataClass";
		private string templateClass="";
		private int spID = 0;
		public Category()
		{
			CheckCache();
		}

		public Category(int id)
		{
			CheckCache();
			
			classID =id;

			dataRow = null;

			if(isCache == true)
			{
				this.dataTable = GetClassFromCache();
				if(this.dataTable != null)
				{
					// Finds the row in the cached table; if no row matches, dataRow stays null and
					// haveError is set below.
					dataRows = dataTable.Select("ClassID=" + id);
					if(dataRows.Length >0)
					{
						dataRow = dataRows[0];
					}
				}
			}
			else
			{
				dataRow = this.Provider.GetGoodsClass(id);
			}
			
			// A null row leaves every field at its default, because this overload does nothing on
			// null.
			InitData(dataRow);	
			if(dataRow == null)
			{
				this.haveError = true;
			}
		}

		public Category(DataRow dr)
		{
			
			//可直接传入一行数据创建
			InitData(dr);	
		}

		public Category(DataRowView dr)
		{
			
			//可直接传入一行数据创建
			InitData(dr);	
		}

		/// <summary>
		/// Column names must exist; Convert.ToInt32 throws on DBNull, so nullable columns would
		/// fail here.
		/// </summary>
		public void InitData(DataRowView dr)
		{
			
			if(dr!= null)
			{				
				this.classID = Convert.ToInt32(dr["classid"]);
				this.classname = dr["classname"].ToString();
				this.parentid = Convert.ToInt32(dr["parentid"]);
				this.rootid = Convert.ToInt32(dr["rootid"]);
				this.parentstr = dr["parentstr"].ToString();
				this.child = Convert.ToInt32(dr["child"]);
				this.depth = Convert.ToInt32(dr["depth"]);
				this.show = Convert.ToBoolean(dr["hidden"]);
				this.orders = Convert.ToInt32(dr["orders"]);
				this.articleClassID = Convert.ToInt32(dr["articleClassID"]);
				this.templateClass = dr["templateClass"].ToString();
				this.spID = Convert.ToInt32(dr["SPID"]);
			}
			else
			{
				// Unlike the DataRow overload, this one flags a null row as an error.
				this.haveError = true;
			}
		}

		public void InitData(DataRow dr)
		{
			
			if(dr!=null)
			{				
				this.classID = Convert.ToInt32(dr["classid"]);
				this.classname = dr["classname"].ToString();
				this.parentid = Convert.ToInt32(dr["parentid"]);
				this.rootid = Convert.ToInt32(dr["rootid"]);
				this.parentstr = dr["parentstr"].ToString();
				this.child = Convert.ToInt32(dr["child"]);
				this.depth = Convert.ToInt32(dr["depth"]);
				this.show = Convert.ToBoolean(dr["hidden"]);
				this.orders = Convert.ToInt32(dr["orders"]);
				this.articleClassID = Convert.ToInt32(dr["articleClassID"]);
				this.templateClass = dr["templateClass"].ToString();
				this.spID = Convert.ToInt32(dr["SPID"]);
			}

		}

		public static void DropDownListBind(DropDownList drl)
		{
			Category _c = new Category();
			// Top-level categories (parent 0) with no row limit and hidden rows excluded; a null
			// result leaves the list unchanged.
			DataTable dt = _c.GetChilds(0,0);
			if(dt != null)
			{
				ListItem l;
				foreach(DataRow dr in dt.Rows)
				{
					l = new ListItem(dr["ClassName"].ToString(),dr["ClassID"].ToString());
					drl.Items.Add(l);
				}

				drl.DataBind();
			}
		}
	
		#region Category Logic
	
		/// <summary>
		/// Builds an HTML breadcrumb of parent links followed by the category itself, each joined
		/// by " -&gt; ".
		/// </summary>
		public static string GetClassPath(int classID,bool isBlank)
		{
			string s = "";
			string target = "";

			if(isBlank)
				target = "_blank";
			
			Category c = new Category(classID);
			string tail= "<a href=" + UrlLink.GetCategoryLink(c.ID.ToString()) + " target=" + target + " >" + HttpUtility.HtmlEncode(c.Name) + "</a>"; 

			// The rows are read from dv.Table in stored order, not in the view's sort order.
			DataView dv = c.Provider.GetParentsClasses(c);
			if (dv != null)
			{
				if(dv.Count >=1)
				{
					//第一级菜单
					if(dv.Count == 1)
					{
						s = s + "<a href=" + UrlLink.GetCategoryLink(dv.Table.Rows[0]["ClassID"].ToString()) + " target=" + target + " >" + HttpUtility.HtmlEncode(dv.Table.Rows[0]["ClassName"].ToString()) + "</a> -> ";
					}
					else
					{
						//第2级菜单
						int k=0;
						int h=1;
						// With two or more ancestors, row 1 is printed before row 0 when row 0 is
						// not the root. A root row has ParentStr "0".
						if(dv.Table.Rows[0]["ParentStr"].ToString()!="0")
						{
							k=1;
							h=0;
						}
						
						s = s + "<a href=" + UrlLink.GetCategoryLink(dv.Table.Rows[k]["ClassID"].ToString()) + " target=" + target + " >" + HttpUtility.HtmlEncode(dv.Table.Rows[k]["ClassName"].ToString()) + "</a> -> ";
						s = s + "<a href=" + UrlLink.GetCategoryLink(dv.Table.Rows[h]["ClassID"].ToString()) + " target=" + target + " >" + HttpUtility.HtmlEncode(dv.Table.Rows[h]["ClassName"].ToString()) + "</a> -> " ;					
						
					}
				}

				//大于2编 递归
				for(int i=2; i<dv.Count; i++)
				{
					// Every ancestor from index 2 onward is appended in table order.
					s = s + "<a href=" + UrlLink.GetCategoryLink(dv.Table.Rows[i]["ClassID"].ToString()) + " target=" + target + " >" + HttpUtility.HtmlEncode(dv.Table.Rows[i]["ClassName"].ToString()) + "</a> -> ";
				}

			}

			// For a top-level category with ancestor text, its own link is dropped and the
			// trailing "-> " is cut from the path.
			if(c.parentid !=0)
				tail = s + tail; 
			else
			{
				if(s !="")
					tail = s.Substring(0,s.Length-3);
			}

			return tail;
		}

		/// <summary>
		/// Adds one item per row, labelled with the tree prefix from ListClass and valued by column
		/// 0; the row equal to currentID is selected.
		/// </summary>
		public  void GetListClass(DropDownList dl, DataTable dtl,int currentID)
		{
			dl.ClearSelection();
			//显示层
			for(int i=0; i<dtl.Rows.Count; i++)
			{	
				ListClass(dtl, dtl.Rows[i],true);
				ListItem item = new ListItem(ClassStr, dtl.Rows[i][0].ToString());
				if(Convert.ToInt32(dtl.Rows[i][0]) == currentID)
				{
					item.Selected = true; 
				}

				dl.Items.Add(item);
			}

			dl.DataBind();
		}
	
		//递归程序
		public void  ListClass(DataTable dtl,DataRow dr, bool state)
		{
			//为记录集取数据
			parentid = Convert.ToInt32(dr["parentid"]);
			// These assignments overwrite this instance's own parentid, child, orders and
			// classname, so the object no longer reflects its loaded category after a call.
			child = Convert.ToInt32(dr["child"]);
			orders = Convert.ToInt32(dr["Orders"]);
			classname = Convert.ToString(dr["ClassName"]);
			// Looks up the parent row for the next recursion step.
			dataRows = dtl.Select("ClassID = " + this.parentid);
			if(dataRows.Length >0)
			{
				dataRow = dataRows[0];
			}

			// Finds siblings that sort after this node; if any exist, the branch continues
			// downward.
			dataRows = dtl.Select("orders > " + this.orders + " and parentid = " + this.parentid);	
						
			// The first call (state true) writes "├" or "└" before the name. Each ancestor step
			// (state false) prepends "│" if that ancestor has later siblings, else a full-width
			// space. The recursion stops at a node with parentid 0. Example: B is the last child
			// of A, and A has a later sibling; the label goes "└B" then "│└B".
			if ((this.parentid == 0 || this.child ==0) && state == true)
			{
				if(state == true)
				{
					if(dataRows.Length >0)
					{
						ClassStr="├" + classname;
					}
					else
					{
						ClassStr="└" + classname;
					}
				}

				if(this.parentid == 0)
				{
					return;
				}
				this.ListClass(dtl, dataRow,false); 
			}
			else
			{
				//第一个元素
				if(state == true)
				{
					if(dataRows.Length >0)
					{
						ClassStr="├" + classname;
					}
					else
					{
						ClassStr="└" + classname;
					}
					ListClass(dtl, dataRow,false);
				
				}
				else
				{
					if(dataRows.Length >0)
					{
						ClassStr="│" + ClassStr;
					}
					else
					{
						ClassStr="　"  + ClassStr; 
					}

					if(this.parentid == 0)
					{
						return;
					}
					this.ListClass(dtl, dataRow,false); 
				}
			}
		}

		//删除分类

		public void DelClassGoods()
		{

			// This category's ID is passed to the provider once for each of the five goods
			// category columns, in this order, before GoodsDelete runs.
			string col = "ClassID1,ClassID2,ClassID3,ClassID4,ClassID5";
			string[] colNames = col.Split(',');
			foreach(string columnName in colNames)
			{
				Provider.UpdateGoodsClassID(columnName,this.ID);
			}
			
			Provider.GoodsDelete();

		}




		#endregion

		#region Category Search
		public Category[] GetClasses()
		{
			DataTable dt = GetClassesByTable();

			// Wraps every row of the full category table in a Category object.
			Category[] deps = new Category[dt.Rows.Count];

			for(int i=0;i<dt.Rows.Count;i++)
			{
				//加载生成数据表
				deps[i]= new Category(dt.Rows[i]);
			}

			return deps;
		}

		public string GetListForScript()
		{
			Category [] cList = GetClasses();

			StringBuilder gcList = new StringBuilder();

			gcList.Append("<script>var cList = new Array()\n");
			// Index 0 is the root, with parent -1, so category i is written at index i+1.
			gcList.Append("cList[0] = [0,\"根\",-1,0,0]\n");
	
			for(int i=0;i<cList.Length;i++)
			{
				// Each entry is [id, name, parent, root, child]; names are escaped and written
				// between quotes.
				gcList.Append("cList["+(i+1)+"] = [" + cList[i].ID + ",\"" + HttpUtility.JavaScriptStringEncode(cList[i].Name) + "\"," + cList[i].ParentID + "," + cList[i].RootID + "," + cList[i].Child + "]\n");   
			}

			string ret = gcList.ToString();
			return ret + "</script>";
		}

		public DataTable GetChilds(int parentID, int top)
		{
			//得到下级分类
			string key = "GetChilds" + parentID + " " + top;

			// On a cache hit the stored table is returned. Otherwise GetChildClass excludes hidden
			// rows and may return null. Example key for parent 0 with top 0: "GetChilds0 0".
			object ch = Cache.GetCache(key);

			if(ch == null)
			{
				dataTable = GetChildClass(parentID,top,false);
			}
			else
			{
				dataTable = (DataTable)ch;
			}

			return dataTable;
		}

		public Category[] GetChildsGClass(int parentID, int top)
		{
			dataTable = GetChilds(parentID,top);

			//加入当前层 做成对象
			
			Category[] deps = new Category[dataTable.Rows.Count];

			for(int i=0;i<dataTable.Rows.Count;i++)
			{
				//加载生成数据表
				deps[i]= new Category(dataTable.Rows[i]);
			}

			return deps;

		}
		



		//得到全部兄弟分类
		public DataTable GetAllChild()
		{
			return GetAllChild(this.ParentID,this.ID);

		}

		//父ID 当前ID
		public DataTable GetAllChild(int parentID, int currentID)
		{
			return GetAllChild(false,parentID,currentID);
		}

		//是否含有自己
		public DataTable GetAllChild(bool haveSelf, int parentID, int currentID)
		{
			
			// Descendants are found by position only. The scan copies the matching row and every
			// row after it, up to the next row with the same ParentID. Example: rows A(0), A1(A),
			// A2(A), B(0) with parentID 0 and currentID A return A, A1, A2. With haveSelf false
			// the first copied row (k==0, A itself) is skipped, leaving A1, A2.
			DataTable dt = GetClassFromCache();
			// GetClassFromCache has just set dataTable, so Clone gives an empty table with the
			// cached columns.
			DataTable selectData = dataTable.Clone();

			string parentIDStr = parentID.ToString();
			string currentIDStr = currentID.ToString();
			int k = 0;
			bool ok = false; 
			for(int i=0;i<dt.Rows.Count;i++)
			{
				
				if(ok == false && dt.Rows[i]["ParentID"].ToString() == parentIDStr && dt.Rows[i]["ClassID"].ToString() == currentIDStr)
				{
					ok = true;
				}

				if(ok == true)
				{
					
					if(dt.Rows[i]["ParentID"].ToString() == parentIDStr && dt.Rows[i]["ClassID"].ToString() != currentIDStr)
						break;

					DataRow newRow = selectData.NewRow();
					// Copies column by column, relying on both tables sharing one schema.
					for(int j =0; j<newRow.ItemArray.Length; j++)
					{
						newRow[j] = dt.Rows[i][j];
					}

					bool haveAdd=true;
					if(haveSelf == false)
					{
						if(k==0)
							haveAdd = false;
					}

					if(haveAdd)
						selectData.Rows.Add(newRow);
					k++;
				}
			}
			
			return selectData;
		}

		public int[] GetAllChildIDs(bool haveSelf)
		{
			// Uses this instance's ParentID and ID, so it must be loaded first.
			DataTable dt =GetAllChild(haveSelf,this.ParentID,this.ID);
			int[] results = new int[dt.Rows.Count];
			for(int i=0;i<dt.Rows.Count;i++)
			{
				results[i] = Convert.ToInt32(dt.Rows[i]["ClassID"]);
			}
			return results;
		}



		/// <summary>
		/// From cache, if no id matches, an empty table with the cached columns is returned.
		/// </summary>
		public DataTable GetGoodsClassByIDs(int[] ids)
		{
			if(isCache == true)
			{
				this.dataTable = GetClassFromCache();

				string[] valusStr = new string[ids.Length];

				for(int i=0; i<ids.Length;i++)
				{
					valusStr[i] = ids[i].ToString();
				}


				// The IDs are joined into an IN list, e.g. {3,7} becomes "ClassID in (3,7)".
				dataRows = dataTable.Select("ClassID in (" + string.Join(",",valusStr) + ")");

				if(dataRows.Length > 0)
				{
					dataTable = Utils.GetConvertDataRowToDataTable(dataRows);	
				}
				else
				{
					dataTable = dataTable.Clone();
				}
			}
			else
			{
				dataTable = Provider.GetGoodsClassByIDs(ids);	
			}

			return dataTable;	
		}

		//得到所有分类

		public DataTable GetClassesByTable()
		{
			//得到缓存中的分类
			if(isCache == true)
			{
				this.dataTable = GetClassFromCache();
			}
			else
			{
				this.dataTable = Provider.GetGoodsClass();
			}

			return dataTable;

		}
		#endregion

		public void SwitchGoodsClass(int id,int parentID,int orderNumber,int taxis)
		{
			// The cache is removed before the provider call, so the next read reloads the
			// reordered table.
			MoveCache();
			Provider.SwitchGoodsClass(id,parentID,orderNumber,taxis);
		}

		//得到子类 如果是首页
		public DataTable GetChildClass(int parentID,int count,bool isShowHiddened)
		{
			
			if(isCache == true)
			{
				this.dataTable = GetClassFromCache();
				
				if(dataTable !=null)
				{
					string strWhere;
				
					if(isShowHiddened)
					{
						strWhere =" ParentID = " + parentID;
					}
					else
					{
						// Without hidden rows, only rows whose hidden column is true are kept.
						strWhere =" ParentID = " + parentID + " and hidden = true";
					}

					dataRows = dataTable.Select(strWhere);

					if(dataRows.Length >0)
					{
						// A positive count limits the rows through the Utils helper; zero or less
						// keeps every match.
						if(count >0)
							dataTable = Utils.GetConvertDataRowToDataTable(dataRows,count);
						else
							dataTable = Utils.GetConvertDataRowToDataTable(dataRows);
					}
					else
					{
						// Null is returned, not an empty table, when nothing matches.
						dataTable = null;
					}
				}
				else
				{
					dataTable = null;
				}
			}
			else
			{
				dataTable = Provider.GetChildClass(parentID,count,isShowHiddened);
			}

			return dataTable;
		}
		


		public DataTable GetChildClass(int parentID,int count)
		{
			// Defaults to including hidden children.
			return GetChildClass(parentID,count,true);
		}

		//得到子类商品

		public PageDataSource GetChildGoods(int parentID,int pageSize, int currentPage)
		{
			PageDataSource tableReference = new PageDataSource();
		
			//获得缓存中的数据表
			dataTable = GetClassFromCache();

			string filter = "";
			string strClassID = "";

			if(dataTable != null)
			{
				if(parentID >0)
				{
					// Wrapping ParentStr in commas makes the match exact. Example: "0,3,12"
					// becomes ",0,3,12,", which matches parentID 12 or 3 but not 1.
					rowFilter = " ',' + ParentStr + ',' like '%," + parentID + ",%' ";
					dataRows = dataTable.Select(rowFilter);

					for(int i=0;i<dataRows.Length;i++)
					{
						strClassID = strClassID + Convert.ToInt32(dataRows[i]["ClassID"]) + ",";
					}

					// The parent itself is always appended, e.g. descendants 5 and 7 of category 3
					// give "5,7,3".
					strClassID = strClassID + parentID.ToString();

					if(strClassID !="")
					{	
						// This builds "ClassID1 in (...) or ... ClassID5 in (...)". The Substring
						// then trims the final "or ".
						for(int i=1;i<=5;i++)
						{
							filter = filter + " ClassID" + i + " in (" + strClassID + ") or ";
						}

						filter = filter.Substring(0,filter.Length-3);
					}
					
					tableReference = Provider.GetChildGoods(filter,pageSize,currentPage);
				}
				else
				{
					// A parentID of zero or less sends a null filter to the provider.
					tableReference = Provider.GetChildGoods(null,pageSize,currentPage);
				}	
			}
			// If the cached table is null, an empty PageDataSource is returned.
			return tableReference;
		}

		public DataTable GetChildGoods(int parentID, int topNum)
		{
			// Returns the first page of topNum rows.
			PageDataSource tableReference = GetChildGoods(parentID, topNum,1);
			return tableReference.DataSource;
		}

		#region Cache处理

		/// <summary>
		/// 从缓存中获得分类
		/// </summary>
		/// <returns></returns>
		private DataTable GetClassFromCache()
		{
			// Loads from the provider on a miss and caches only non-null tables. Either way the
			// result is also stored in dataTable, which callers such as GetAllChild rely on.
			dataCache =Cache.GetCache(dataClass);
			if (dataCache == null)
			{
				dataTable = Provider.GetGoodsClass();
				if (dataTable != null)
				{
					Cache.AddCache(dataClass, dataTable);
				}
			}
			else
			{
				dataTable = (DataTable)dataCache;
			}

			return dataTable;
		}


		/// <summary>
		/// 移除缓存
		/// </summary>
		public void MoveCache()
		{
			// Nothing is removed when caching is off.
			if(isCache)
				Cache.RemoveCache(dataClass);		
		}
		
		#endregion

		/// <summary>
		/// 缓存检查
		/// </summary>
		private void CheckCache()
		{
			isCache = true;
		}

		//把分类写到脚本里的Ｊａｖａ数组
		public static string  GetClassesForScript()
		{
			// A throwaway DropDownList is used so that GetListClass supplies the tree-drawn
			// labels.
			DropDownList classes = new DropDownList();
			Category category = new Category();
			category.GetListClass(classes,category.GetClassesByTable(),0);
			StringBuilder retStr = new StringBuilder();
			retStr.Append("<script language=javascript>var gcList = \"");
			
			for(int i=0;i<classes.Items.Count;i++)
			{
				
				// Commas are removed from labels so the output stays a flat "label,value,"
				// sequence.
				retStr.Append(HttpUtility.JavaScriptStringEncode(classes.Items[i].Text.Replace(",","")) + "," + classes.Items[i].Value + ",");    
			}
			
			retStr.Append("\";" + "initgcList()</" + "script>");
			return retStr.ToString();
		}






	

		public bool Insert()
		{
			// Writes through the provider, then drops the cache; it returns true regardless of the
			// provider's outcome.
			Provider.GoodsClassInsert(this);
			MoveCache();					
			return true;
		}

		public bool Update(Category parent)
		{

			// The parent category is passed to the provider together with this one; the cache is
			// then dropped.
			Provider.GoodsClassUpdate(parent,this);
			MoveCache();
			return true;
		}

		

		public void Delete()
		{
			Provider.GoodsClassDelete(this);
			MoveCache();
		}

		#region 实体方法

		public int ID
		{
			
			get
			{
				return classID;
			}

			set
			{
				classID=value;
			}
		}

		public string Name
		{
			
			get
			{
				return classname;
			}

			set
			{
				classname=value;
			}
		}

		public int ParentID
		{
			
			get
			{
				return parentid;
			}

			set
			{
				parentid=value;
			}
		}

		public int RootID
		{
			
			get
			{
				return rootid;
			}

			set
			{
				rootid=value;
			}
		}

		public string ParentStr
		{
			
			get
			{
				return parentstr;
			}

			set
			{
				parentstr=value;
			}
		}

		public int Child
		{
			
			get
			{
				return child;
			}

			set
			{
				child=value;
			}
		}

		public int Depth
		{
			
			get
			{
				return depth;
			}

			set
			{
				depth=value;
			}
		}

		public bool Show
		{
			
			get
			{
				return show;
			}

			set
			{
				show=value;
			}
		}


		public int Orders
		{
			
			get
			{
				return orders;
			}

			set
			{
				orders=value;
			}
		}

		public int ArticleClassID
		{
			
			get
			{
				return articleClassID;
			}

			set
			{
				articleClassID=value;
			}
		}



		public string TemplateClass
		{
			

			get
			{
				// An empty value falls back to "SortList.ascx" and keeps it from then on.
				if(templateClass == "")
				{
					templateClass = "SortList.ascx";
				}
				return this.templateClass;
			}

			set
			{
				templateClass = value;
			}
		}

		public int SPID
		{
			
			get
			{
				return spID;
			}

			set
			{
				spID=value;
			}
		}


		#endregion

	}
}
