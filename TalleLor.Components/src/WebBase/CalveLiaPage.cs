/*
 * Keeps a list page's sort column and direction. On first load it reads both from a query value
 * such as "Name_desc". Across postbacks it carries them in view state and flips the direction on
 * each sort command. Subclasses supply the allowed columns through GetSortHashtable, and
 * SortString joins column and direction for use in an ordering clause.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.WebBase
{
	public class CalveLiaPage : PageBase
	{
		public string SortString
		{
			// Null when no column is set; with column "Name" and direction "desc" it yields "Name
			// desc".
			get { return sortString == null || sortString == "" ? null : sortString + " " + desc; }
		}

		protected void InitSort(bool commandIsSort)
		{
			if(!this.Page.IsPostBack)
			{
				string queryStr = Request.QueryString["sort"];
				if(queryStr != null)
				{
					string[] sort = queryStr.Split('_');
					// Needs exactly one underscore, a column found among the table's values, and
					// "asc" or "desc" in any case.
					if(sort.Length == 2 && IsSortColumn(sort[0]) && IsSortDirection(sort[1]))
					{
						this.ViewState["desc"] = sort[1];
						this.ViewState["sort"] = sort[0];
						sortString = sort[0];
						desc = sort[1];
					}
				}
			}
			else
			{
				if(commandIsSort)
				{
					// The first sort command with no stored direction starts at "desc"; later ones
					// toggle between "asc" and "desc".
					if(this.ViewState["desc"] == null)
						this.ViewState["desc"] = "desc";
					else
					{
						if(this.ViewState["desc"].ToString() == "desc")
							desc = "asc";
						else
							desc = "desc";
						this.ViewState["desc"] = desc;
					}
				}

				if(this.ViewState["desc"] != null)
					desc = this.ViewState["desc"].ToString();

				if(this.ViewState["sort"] == null)
				{
					if(sortString != null)
					{
						this.ViewState["sort"] = sortString;
					}
				}
				else
				{
					// A column assigned to sortString before this call replaces the stored one;
					// otherwise the stored column is restored.
					if(sortString != null)
						this.ViewState["sort"] = sortString;
					else
						sortString = this.ViewState["sort"].ToString();
				}
			}
		}

		private bool IsSortColumn(string column)
		{
			// Matches against the table's values, not its keys.
			foreach(object value in GetSortHashtable().Values)
			{
				if(value != null && value.ToString() == column)
					return true;
			}
			return false;
		}

		private static bool IsSortDirection(string direction)
		{
			return string.Equals(direction, "asc", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(direction, "desc", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns an empty table here, so no query column passes validation unless a subclass
		/// overrides this.
		/// </summary>
		protected virtual Hashtable GetSortHashtable()
		{
			return new Hashtable();
		}

		protected string GetStringFromHashTable(string key)
		{
			Hashtable model = GetSortHashtable();
			string returnStr = null;
			if(model[key] != null)
			{
				returnStr = model[key].ToString();
			}
			return returnStr;
		}

		protected string desc = "";

		protected string sortString = null;

		protected override void OnInit(EventArgs e)
		{
			Utils.CheckVersionOfDataBase();

			base.OnInit (e);
		}
	}
}
