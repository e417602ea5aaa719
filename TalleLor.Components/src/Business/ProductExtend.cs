/*
 * Represents one product extension attribute: a metadata record describing an extra product field,
 * plus a physical column in the CYVORIA_GoodsExtend table named from the prefix and the record ID.
 * Instances load from a DataRow, an ID or a name through Provider. Insert, Update and Delete keep
 * the metadata row and that column in step, and clear the cached table of all attributes. The
 * pipe-separated Values string supplies the options, and the GetControl overloads turn it into a
 * TextBox, DropDownList or CheckBoxList whose chosen value comes back through GetValue into Value.
 * Category membership is held both as a pipe-separated string and as an int array, and setting
 * either one rebuilds the other.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

using TalleLor.Components;
using TalleLor.Components.DBProvider;
using TalleLor.Components.Utility;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// GoodsExtend 的摘要说明
	/// </summary>
	public class ProductExtend : DbBaseClass
	{
		//缓存Key
		static string[] cKeys = new string[] {
			//^#cKeys^#
"GetAllExtend"			//^#cKeys^#
		};

		#region 字段
		private int eID = 0;
		private string fieldName = string.Empty;
		private string name = string.Empty;
		private string backup = string.Empty;
		private string values = string.Empty;
		private string defaultValue = string.Empty;
		private ExtendValueMode valueMode = ExtendValueMode.Input;
		private ExtendValueType valueType = ExtendValueType.Text;
		private int orders = 0;

		/// <summary>
		/// Separator for both the option list in Values and the category ID string; AddValue
		/// replaces it inside new options so one option never splits into two.
		/// </summary>
		public static char SplitForValue = '|';
		/// <summary>
		/// Prefix for physical column names; FieldName and AddField both build the column name as
		/// this prefix plus ID, e.g. ID 12 gives "a12".
		/// </summary>
		private static string fieldNamePre = "a";

		//增加GoodsClassIDs、searchEnabled字段
		//增加TextBoxLine字段;
		private bool searchEnabled = false;
		/// <summary>
		/// Pipe-separated category IDs as loaded from the GoodsClassIDs column, such as "3|7"; the
		/// GoodsClassIdStr and GoodsClassIDs setters keep it in step with goodsClassIDs.
		/// </summary>
		private string goodsClassIdStr = string.Empty;
		/// <summary>
		/// Parsed form of goodsClassIdStr; null means not yet parsed, and the GoodsClassIDs getter
		/// fills it on first read.
		/// </summary>
		private int[] goodsClassIDs = null;

		private bool isUserOperate = false;
		#endregion

		#region 构造函数
		public ProductExtend()
		{
		}
		public ProductExtend(int id)
		{
			// IDs below 1 are rejected without a database call and only mark the instance as
			// failed.
			if (id < 1)
				haveError = true;
			else
				InitData(id);
		}

		public ProductExtend(string name)
		{
			InitData(name);
		}

		public ProductExtend(System.Data.DataRow dr)
		{
			InitData(dr);
		}
		#endregion

		#region 实例化
		private void InitData(string extendName)
		{
			InitData(Provider.GetGoodsExtend(extendName));
		}

		private void InitData(int id)
		{
			InitData(Provider.GetGoodsExtend(id));
		}

		/// <summary>
		/// Copies each column that exists in the row, so rows from narrower queries still load; a
		/// null row marks the instance as failed. ValueType is set through its property, which
		/// raises ValueTypeIsChange when the stored type differs from the Text default.
		/// </summary>
		private void InitData(System.Data.DataRow dr)
		{
			if (dr != null)
			{
				if (dr.Table.Columns["EID"] != null)
					ID = Convert.ToInt32(dr["EID"]);
				if (dr.Table.Columns["FieldName"] != null)
					FieldName = dr["FieldName"].ToString();
				if (dr.Table.Columns["Name"] != null)
					Name = dr["Name"].ToString();
				if (dr.Table.Columns["Backup"] != null)
					Backup = dr["Backup"].ToString();
				if (dr.Table.Columns["ValueMode"] != null)
					ValueMode = (ExtendValueMode)Convert.ToInt32(dr["ValueMode"]);
				if (dr.Table.Columns["Values"] != null)
					Values = dr["Values"].ToString();
				if (dr.Table.Columns["ValueType"] != null)
					ValueType = (ExtendValueType)Convert.ToInt32(dr["ValueType"]);
				if (dr.Table.Columns["defaultValue"] != null)
					defaultValue = dr["defaultValue"].ToString();
				if (dr.Table.Columns["textBoxLine"] != null)
					textBoxLine = Convert.ToInt32(dr["textBoxLine"]);
				if (dr.Table.Columns["Orders"] != null)
					Orders = Convert.ToInt32(dr["Orders"]);
				// A row without searchEnabled triggers a schema call that adds that column, and
				// this happens once for each such row loaded.
				if (dr.Table.Columns["searchEnabled"] != null)
				{
					searchEnabled = Convert.ToBoolean(dr["searchEnabled"]);
				}
				else
				{
					AddSearchEnabled();
				}
				// Only the string is stored here; goodsClassIDs is parsed from it later, on first
				// read, while that field is still null.
				if (dr.Table.Columns["GoodsClassIDs"] != null)
					goodsClassIdStr = dr["GoodsClassIDs"].ToString();
				if (dr.Table.Columns["IsUserOperate"] != null)
					isUserOperate = Convert.ToBoolean(dr["IsUserOperate"]);
			}
			else
			{
				haveError = true;
			}
		}

		/// <summary>
		/// Adds the bit column searchEnabled to CYVORIA_GoodsExtendExplan; Insert, Update and any
		/// row loaded without that column call this.
		/// </summary>
		private void AddSearchEnabled()
		{
			Provider.AddColumnToTable("CYVORIA_GoodsExtendExplan",
				"searchEnabled", "bit");
		}
		#endregion

		#region 自定义方法
		/// <summary>
		/// 创建一个GoodsExtend记录在表中
		/// </summary>
		public void Insert()
		{
			// A duplicate name is skipped silently: no insert and no cache clearing.
			if (!CheckHaveExtend(Name))
			{
				AddSearchEnabled();
				Provider.GoodsExtendInsert(this);
				if (Name != string.Empty)
				{
					// Reloads by name to learn the ID the database assigned, since the physical
					// column name depends on it; the column is created only when that lookup finds
					// a record.
					ProductExtend extend = new ProductExtend(Name);
					if (extend.ID != 0)
					{
						extend.AddField();
					}
					// Update runs on the reloaded copy; if its stored ValueType differs from Text,
					// the flag raised while loading makes Update also alter the new column's type.
					extend.Update();
				}
				//清缓存
				Cache.RemoveCache(cKeys[0]);
			}
		}

		/// <summary>
		/// 检查是否存在同名的属性
		/// </summary>
		/// <param name="extendName"></param>
		/// <returns></returns>
		public bool CheckHaveExtend(string extendName)
		{
			// Looks the name up through a full load; any matching record gives a nonzero ID.
			ProductExtend pe = new ProductExtend(extendName);
			return pe.ID != 0;
		}

		/// <summary>
		/// 向数据库中增加一个字段
		/// </summary>
        public void AddField()
        {
            // With ID 0 nothing happens; otherwise the column type passed is the enum member's
            // name, such as "Float".
            if (ID != 0)
            {
                FieldName = fieldNamePre + ID;
                Provider.AddColumnToTable("CYVORIA_GoodsExtend", FieldName, ValueType.ToString());
            }
        }

        /// <summary>
		/// 修改数据库字段类型
		/// </summary>
		public void AlterField()
		{
			// ID 0 is skipped; FieldName is nonempty here because its getter rebuilds it from the
			// prefix.
			if (FieldName != string.Empty && ID != 0)
			{
                Provider.AlterTable("CYVORIA_GoodsExtend", FieldName, ValueType.ToString());
			}
		}

		public void DropField()
		{
			if (FieldName != string.Empty && ID != 0)
			{
                Provider.DropColumnFromTable("CYVORIA_GoodsExtend", FieldName, ValueType.ToString());
			}
		}

		/// <summary>
		/// 更新一个GoodsExtend记录在表中
		/// </summary>
		public void Update()
		{
			// The metadata row is written and the cache cleared before the column is retyped, and
			// the retype happens only if ValueType was assigned a different value on this
			// instance.
			AddSearchEnabled();
			Provider.GoodsExtendUpdate(this);
			//清缓存
			Cache.RemoveCache(cKeys[0]);
			if (ValueTypeIsChange)
			{
				AlterField();
			}
		}

		/// <summary>
		/// 删除一个GoodsExtend记录在表中
		/// </summary>
		public void Delete()
		{
			// Removes the metadata row first, then the physical column named from the same ID.
			Provider.GoodsExtendDelete(this);
			DropField();
			//清缓存
			Cache.RemoveCache(cKeys[0]);
		}

		/// <summary>
		/// 增加一个值
		/// </summary>
		/// <param name="va"></param>
		public void AddValue(string va)
		{
			// Options are compared case-insensitively, and empty text is ignored. Example: with
			// Values "Red|Blue", AddValue("red") changes nothing, while AddValue("a|b") appends
			// "a-b", giving "Red|Blue|a-b".
			va = va.Replace(SplitForValue, '-');
			if (va == "")
				return;
			string[] vs = CollValues;
			bool isExist = false;
			foreach (string v in vs)
			{
				if (string.Compare(va, v, true) == 0)
				{
					isExist = true;
					break;
				}
			}
			if (!isExist)
			{
				if (Values == string.Empty)
					Values = va;
				else
					Values += SplitForValue + va;
			}
		}

		/// <summary>
		/// 删除一个值
		/// </summary>
		/// <param name="va"></param>
		public void DeleteValue(string va)
		{
			// Rebuilds the list without any case-insensitive match, then drops the trailing
			// separator. Example: "Red|Blue|Green" minus "blue" builds "Red|Green|" and ends as
			// "Red|Green".
			string[] vs = CollValues;
			string vstr = "";
			foreach (string v in vs)
			{
				if (string.Compare(va, v, true) != 0)
				{
					vstr += v + SplitForValue;
				}
			}
			if (vstr != "")
			{
				vstr = vstr.Substring(0, vstr.Length - 1);
			}
			Values = vstr;
		}

		/// <summary>
		/// 获得所有的属性
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetAllExtend()
		{
			// The table of all attributes is cached under the single key; a null result from
			// Provider is cached as an empty table rather than re-queried on each call.
			object o = Cache.GetCache(cKeys[0]);
            if (o == null)
            {
                System.Data.DataTable dt = Provider.GetAllExtend();
                if (dt == null) dt = new DataTable();
                //entity 缓存
                Cache.AddCache(cKeys[0], dt);
                o = dt;
            }
            return (System.Data.DataTable)o;
		}


        public void ClearCache()
        {
            foreach (string key in cKeys)
            {
                Cache.RemoveCache(key);
            }
        }

		/// <summary>
		/// 获得所有的商品属性
		/// </summary>
		/// <returns></returns>
        public ProductExtend[] GetGoodsExtends()
		{
			// Builds one instance per cached row, each through the DataRow constructor.
			return GetExtendsFromTable(GetAllExtend());
		}

		/// <summary>
		/// 获得商品属性
		/// </summary>
		/// <returns></returns>
		public string GetValue(System.Data.DataRow dr)
		{
			// Reads the column named by FieldName; when the row or column is absent, the earlier
			// Value is returned unchanged. The Value setter normalizes the text to ValueType.
			if (dr != null)
			{
				if (dr.Table.Columns[FieldName] != null)
					Value = dr[FieldName].ToString();
			}
			return Value;
		}

		/// <summary>
		/// 获得商品属性
		/// </summary>
		/// <returns></returns>
		public string GetValue(System.Web.UI.Control main)
		{
			// Finds the control whose ID is FieldName, the same ID GetControl assigns; with no
			// such control, Value is set from an empty string, which the Value setter then
			// normalizes.
			string val = "";
			System.Web.UI.Control c = Utils.FindControl(main, FieldName);
			if (c != null)
			{
				val = GetValue(c, ValueMode);
			}
			Value = val;
			return Value;
		}

		/// <summary>
		/// 从控件中获得数据
		/// </summary>
		/// <param name="c"></param>
		/// <param name="ev"></param>
		/// <returns></returns>
		private string GetValue(System.Web.UI.Control c, ExtendValueMode ev)
		{
			// The cast follows ValueMode, so the control must be of the type GetControl creates
			// for that mode. MultiSelect joins the text of each checked item with '|', e.g.
			// checked S and L give "S|L".
			string val = "";
			switch (ev)
			{
				case ExtendValueMode.Input:
					TextBox ti = (TextBox)c;
					val = ti.Text;
					break;
				case ExtendValueMode.Single:
					DropDownList ds = (DropDownList)c;
					val = ds.SelectedValue;
					break;
				case ExtendValueMode.MultiSelect:
					CheckBoxList cs = (CheckBoxList)c;
					for (int i = 0; i < cs.Items.Count; i++)
					{
						if (cs.Items[i].Selected)
						{
							val += cs.Items[i];
							val += "|";
						}
					}
					if (val.Length > 0)
					{
						val = val.Substring(0, val.Length - 1);
					}
					break;
			}
			return val;
		}

		/// <summary>
		/// 获得商品属性控件
		/// </summary>
		/// <returns></returns>
		public System.Web.UI.Control GetControl(System.Web.UI.Control parent, bool haveSelect)
		{
			return GetControl(parent, false, haveSelect);
		}

		/// <summary>
		/// 获得商品属性控件
		/// </summary>
		/// <returns></returns>
		public System.Web.UI.Control GetControl(System.Web.UI.Control parent, bool mustBeSingle, bool haveSelect)
		{
			// Builds a new control on each call with its ID set to FieldName, adds a prompt to
			// parent for list modes when no options exist, then preselects from Value. This
			// overload always starts a drop-down with an empty-valued placeholder item.
			System.Web.UI.Control c = null;
			ListItem li;
			string[] vs = CollValues;
			switch (ValueMode)
			{
				case ExtendValueMode.Input:
					TextBox ti = new TextBox();
					ti.ID = FieldName;

					ti.Columns = 50;
					if (!mustBeSingle)
						ti.TextMode = TextBoxLine == 0 ? TextBoxMode.SingleLine : TextBoxMode.MultiLine;
					ti.Rows = 5;
					c = ti;
					break;
				case ExtendValueMode.MultiSelect:
					CheckBoxList cs = new CheckBoxList();
					cs.ToolTip = Backup;
					cs.ID = FieldName;
					cs.CssClass = "dropList";
					cs.RepeatDirection = RepeatDirection.Horizontal;
					cs.RepeatLayout = RepeatLayout.Flow;
					for (int i = 0; i < vs.Length; i++)
					{
						// Blank option texts, such as the single one an empty Values string
						// produces, are skipped.
						li = new ListItem(vs[i], vs[i]);
						if (li.Text != "")
							cs.Items.Add(li);
					}
					c = cs;
					CheckNoBackValue(parent);
					break;
				case ExtendValueMode.Single:
					DropDownList ds = new DropDownList();
					ds.ID = FieldName;
					li = new ListItem("选择", "");
					ds.Items.Add(li);
					for (int i = 0; i < vs.Length; i++)
					{
						li = new ListItem(vs[i], vs[i]);
						if (li.Text != "")
							ds.Items.Add(li);
					}
					c = ds;
					CheckNoBackValue(parent);
					break;
			}
			SetControlValue(c);
			return c;
		}

		/// <summary>
		/// Passes haveSelect as true.
		/// </summary>
		public System.Web.UI.Control GetControl(System.Web.UI.Control parent,bool mustBeSingle, string inputCssClass, string ddlCssClass)
		{
			return GetControl(parent, mustBeSingle, inputCssClass, ddlCssClass, true);
		}

		public System.Web.UI.Control GetControl(System.Web.UI.Control parent, bool mustBeSingle, string inputCssClass, string ddlCssClass, bool haveSelect)
		{
			// Same construction as the overload above, with CSS classes applied to the text box
			// and drop-down; the placeholder item appears only when haveSelect is true.
			System.Web.UI.Control c = null;
			ListItem li;
			string[] vs = CollValues;
			switch (ValueMode)
			{
				case ExtendValueMode.Input:
					TextBox ti = new TextBox();
					ti.CssClass = inputCssClass;
					ti.ID = FieldName;

					ti.Columns = 50;
					if (!mustBeSingle)
						ti.TextMode = TextBoxLine == 0 ? TextBoxMode.SingleLine : TextBoxMode.MultiLine;
					ti.Rows = 5;
					c = ti;
					break;
				case ExtendValueMode.MultiSelect:
					CheckBoxList cs = new CheckBoxList();
					cs.ToolTip = Backup;
					cs.ID = FieldName;
					cs.CssClass = "dropList";
					cs.RepeatDirection = RepeatDirection.Horizontal;
					cs.RepeatLayout = RepeatLayout.Flow;
					for (int i = 0; i < vs.Length; i++)
					{
						li = new ListItem(vs[i], vs[i]);
						if (li.Text != "")
							cs.Items.Add(li);
					}
					c = cs;
					CheckNoBackValue(parent);
					break;
				case ExtendValueMode.Single:
					DropDownList ds = new DropDownList();
					ds.CssClass = ddlCssClass;
					ds.ID = FieldName;
					if (haveSelect)
					{
						li = new ListItem("选择", "");
						ds.Items.Add(li);
					}
					for (int i = 0; i < vs.Length; i++)
					{
						li = new ListItem(vs[i], vs[i]);
						if (li.Text != "")
							ds.Items.Add(li);
					}
					c = ds;
					CheckNoBackValue(parent);
					break;
			}
			SetControlValue(c);
			return c;
		}

		/// <summary>
		/// When Values is blank, appends an anchor to the parent control that carries this ID to
		/// the attribute admin page and prompts the user to add options.
		/// </summary>
		private void CheckNoBackValue(System.Web.UI.Control re)
		{
			if (Values.Trim() == "")
			{
				LiteralControl li = new LiteralControl("<a href='http://192.168.0.179:81/admin/GoodsExtend.aspx?op=1&ty=0&id=" + ID + "'>该属性没有备选项,请<font color=red>添加</font>!</a>");
				re.Controls.Add(li);
			}
		}

		/// <summary>
		/// 为控件设置值
		/// </summary>
		/// <param name="re"></param>
		private void SetControlValue(System.Web.UI.Control re)
		{
			// MultiSelect checks every item whose value exactly matches one of Value's
			// pipe-separated parts. Single selects the first item whose value equals Value, so an
			// empty Value selects the placeholder.
			switch (ValueMode)
			{
				case ExtendValueMode.Input:
					TextBox ti = (TextBox)re;
					ti.Text = Value;
					break;
				case ExtendValueMode.MultiSelect:
					CheckBoxList cs = (CheckBoxList)re;
					string[] vals = Value.Split('|');
					for (int i = 0; i < cs.Items.Count; i++)
					{
						ListItem li = cs.Items[i];
						for (int j = 0; j < vals.Length; j++)
						{
							if (vals[j] == li.Value)
							{
								li.Selected = true;
								break;
							}
						}
					}
					break;
				case ExtendValueMode.Single:
					DropDownList ds = (DropDownList)re;
					for (int i = 0; i < ds.Items.Count; i++)
					{
						ListItem li = ds.Items[i];
						if (li.Value == Value)
						{
							li.Selected = true;
							break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// 获得用于SQL语句的属性值
		/// </summary>
		/// <returns></returns>
		public string GetSqlValue()
		{
			// Renders Value as a literal for a SQL statement: dates wrapped in '#', text in single
			// quotes, floats bare. A Float value that fails Utils.IsFloat first becomes "0", e.g.
			// "abc" gives "0".
			string val = "";
			switch (ValueType)
			{
				case ExtendValueType.DateTime:
					if (Value == null || !Utils.IsDate(Value))
						Value = DateTime.Now.ToString();
					val = "#" + Value + "#";
					break;
				case ExtendValueType.Text:
					val = "'" + Value + "'";
					break;
				case ExtendValueType.Float:
					if (!Utils.IsFloat(Value))
						Value = "0";
					val = Value;
					break;
			}
			return val;
		}

		/// <summary>
		/// 获得可以查询的属性
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetSearchEnabledExtend()
		{
			return Provider.GetSearchEnabledExtend();
		}

        public ProductExtend[] GetSearchEnabledExtends()
		{
			return GetExtendsFromTable(GetSearchEnabledExtend());
		}

        public ProductExtend[] GetExtendsFromTable(DataTable dt)
		{
            ProductExtend[] categoryInfos;
			// A null table yields an empty array. Each row goes through the DataRow constructor,
			// so rows lacking searchEnabled also trigger the schema call.
			if (dt != null)
			{
				categoryInfos = new ProductExtend[dt.Rows.Count];
				if (dt != null)
				{
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						categoryInfos[i] = new ProductExtend(dt.Rows[i]);
					}
				}
			}
			else
			{
				categoryInfos = new ProductExtend[0];
			}
			return categoryInfos;
		}

		public bool SwitchGoodsExtend(string commandName)
		{
			//清除缓存
			Cache.RemoveCache(cKeys[0]);

			// The cache is cleared before the provider call, whatever its result.
			return Provider.SwitchGoodsExtend(this, commandName);
		}

		#region 添加模板
		/// <summary>
		/// 添加模板
		/// </summary>
		/// <param name="index"></param>
		public static void AddTemplate(int index)
		{
			// Templates come from the embedded resource text, and an index at or beyond the
			// template count throws. Each template holds several attribute definitions separated
			// by "||".
			string[] tes = GetTemplates();
			if (index < tes.Length)
			{
				string str = tes[index];
				string[] aTes = GetExtendsFromTempate(str);
				foreach (string aTe in aTes)
				{
					AddTemplate(aTe);
				}
			}
			else
			{
				throw (new Exception("超出模板索引界限"));
			}
		}

		/// <summary>
		/// 添加模板
		/// </summary>
		/// <param name="aTe"></param>
		private static void AddTemplate(string aTe)
		{
			// Strips one newline at each end, removes carriage returns, then strips a leading
			// newline again. Example: "\r\nColor\r\n2\r\nRed|Blue\r\nnote\r\n" becomes
			// "Color\n2\nRed|Blue\nnote".
			if (aTe[aTe.Length - 1] == '\n')
			{
				aTe = aTe.Substring(0, aTe.Length - 1);
			}
			if (aTe[0] == '\n')
			{
				aTe = aTe.Substring(1);
			}
			aTe = aTe.Replace("\r", "");
			if (aTe[0] == '\n')
			{
				aTe = aTe.Substring(1);
			}
			string[] vals = aTe.Split('\n');
			// Only a definition of exactly four lines is used: name, integer value mode, option
			// list and note; anything else is skipped. Insert then skips names that already exist.
			if (vals.Length == 4)
			{
				ProductExtend ge = new ProductExtend();
				ge.Name = vals[0];
				ge.ValueMode = (ExtendValueMode)Convert.ToInt32(vals[1]);
				ge.Values = vals[2];
				ge.Backup = vals[3];
				ge.Insert();
			}
		}

		private static string[] GetExtendsFromTempate(string str)
		{
			return Utils.Split(str, "||");
		}

		private static string[] GetTemplates()
		{
			return Source.GetSource("TalleLor.Components.ExtendTemplate.txt");
		}
		#endregion

		/// <summary>
		/// Same as GetExtendsFromTable, but for an array of rows; null gives an empty array.
		/// </summary>
		public ProductExtend[] GetExtendsFromRows(DataRow[] drs)
		{
			ProductExtend[] categoryInfos;
			if (drs != null)
			{
				categoryInfos = new ProductExtend[drs.Length];
				for (int i = 0; i < drs.Length; i++)
				{
					categoryInfos[i] = new ProductExtend(drs[i]);
				}
			}
			else
			{
				categoryInfos = new ProductExtend[0];
			}
			return categoryInfos;
		}

		/// <summary>
		/// Filter Extends by Category
		/// </summary>
		/// <param name="gClassIDs"></param>
		/// <returns></returns>
		public DataRow[] GetGoodsClassExtends(int[] gClassIDs)
		{
			DataRow[] drs = null;
			// Filters the cached table with a DataTable expression that pads GoodsClassIDs with
			// pipes so only whole IDs match. Example: IDs 3 and 7 give "'|' + GoodsClassIDs + '|'
			// like '%|3|%' or … like '%|7|%'", and 3 cannot match "13". An empty ID array leaves
			// the filter empty, which selects all rows; an empty table returns null.
			StringBuilder sb = new StringBuilder();
            for (int i = 0; i < gClassIDs.Length; i++)
            {
                sb.Append("'|' + GoodsClassIDs + '|' like '%|" + gClassIDs[i] + "|%'");
                if (i < (gClassIDs.Length - 1))
                {
                    sb.Append(" or ");
                }
            }

			DataTable dt = GetAllExtend();
			if (dt != null && dt.Rows.Count > 0)
			{
				drs = dt.Select(sb.ToString());
			}
			return drs;
		}

        public DataRow[] GetGoodsClassExtends(int[] gClassIDs, bool _isUserOperate)
        {
            DataRow[] drs = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("(");

            for (int i = 0; i < gClassIDs.Length; i++)
            {
                // Matches each category's RootID instead of the ID itself, groups the OR terms in
                // parentheses and ANDs them with IsUserOperate, written as True or False.
                Category ci = new Category(gClassIDs[i]);
                sb.Append("'|' + GoodsClassIDs + '|' like '%|" + ci.RootID + "|%'");
				if (i < (gClassIDs.Length - 1))
                {
                    sb.Append(" or ");
                }
            }
            sb.Append(") and IsUserOperate = " + _isUserOperate);
            DataTable dt = GetAllExtend();
            if (dt != null && dt.Rows.Count > 0)
            {
                drs = dt.Select(sb.ToString());
            }
            return drs;
        }

		/// <summary>
		/// 获得属性所属的商品分类
		/// </summary>
		/// <returns></returns>
		public DataTable GetGoodsClass()
		{
            // With no category IDs, the inherited dataTable field is returned as it stands.
            if (GoodsClassIDs != null && GoodsClassIDs.Length > 0)
            {
                Category ci = new Category();
                dataTable= ci.GetGoodsClassByIDs(GoodsClassIDs);
            }

            return dataTable;
		}

		private void InitGoodsClassIDs(string gClassIdStr)
		{
			if (gClassIdStr != "")
			{
				// Example: "3|7" gives {3, 7}; an empty string gives an empty array, and a
				// non-numeric part makes Convert.ToInt32 throw.
				string[] gcIds = gClassIdStr.Split(SplitForValue);
				int length = gcIds.Length;
				goodsClassIDs = new int[length];
				for (int i = 0; i < length; i++)
				{
					goodsClassIDs[i] = Convert.ToInt32(gcIds[i]);
				}
			}
			else
			{
				goodsClassIDs = new int[0];
			}
		}

		private void InitGoodsClassIdStr(int[] gClassIDs)
		{
			// A null array leaves goodsClassIdStr unchanged.
			if (gClassIDs != null)
			{
				int length = gClassIDs.Length;
				string[] strIds = new string[length];
				for (int i = 0; i < length; i++)
				{
					strIds[i] = gClassIDs[i].ToString();
				}
				goodsClassIdStr = string.Join("|", strIds);
			}
		}

		public string GetGoodsGlassIDs()
		{
			string classIds = "";
            // Concatenates, for each category, the IDs that GetAllChildIDs(true) returns,
            // separated by commas, then removes the trailing comma.
            for (int i = 0; i < GoodsClassIDs.Length; i++)
			{
                Category cInfo = new Category(GoodsClassIDs[i]);
				int[] clsIds = cInfo.GetAllChildIDs(true);
				for (int j = 0; j < clsIds.Length; j++)
				{
					classIds += clsIds[j] + ",";
				}
			}
			if (classIds != "") classIds = classIds.Substring(0, classIds.Length-1);
			return classIds;
		}
		#endregion

		#region 属性
		public int ID
		{
			get { return eID; }
			set { eID = value; }
		}

		public int Orders
		{
			get { return orders; }
			set { orders = value; }
		}

		public ExtendValueMode ValueMode
		{
			get { return valueMode; }
			set { valueMode = value; }
		}

		[NonSerialized]
		public static string[] ValueModeForStrings = new string[]{
			"文本","单选","多选"
		};

		public string ValueModeForString
		{
			get
			{
				// Indexes the label array by the enum's integer value, so a mode whose value lies
				// outside 0 to 2 throws.
				return ValueModeForStrings[(int)ValueMode];
			}
		}

		/// <summary>
		/// Set by the ValueType setter whenever the type changes and never reset in this class;
		/// Update reads it to decide whether to retype the column.
		/// </summary>
		private bool ValueTypeIsChange = false;
		public ExtendValueType ValueType
		{
			get { return valueType; }
			set {
				if (valueType != value)
				{
					ValueTypeIsChange = true;
				}
				valueType = value;
			}
		}

		[NonSerialized]
		public static string[] ValueTypeForStrings = new string[]{
			"日期","文本","数字"
		};

		public string ValueTypeForString
		{
			get
			{
				return ValueTypeForStrings[(int)ValueType];
			}
		}

		public string Name
		{
			get { return name; }
			set { name = Utils.GetFilterSql(value); }
		}

		public string FieldName
		{
			get
			{
				// The getter ignores any assigned name and rebuilds it from the prefix and ID on
				// each read, e.g. ID 12 reads as "a12".
				fieldName = fieldNamePre + ID;
				return fieldName;
			}
			set { fieldName = Utils.GetFilterSql(value); }
		}

		public string Backup
		{
			get { return backup; }
			set { backup = Utils.GetFilterSql(value); }
		}

		public string DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = Utils.GetFilterSql(value); }
		}

		/// <summary>
		/// Cached split of Values, cleared by the Values setter when the string changes.
		/// </summary>
		string[] collValues = null;
		public string Values
		{
			get { return values; }
			set
			{
				if (values != value)
				{
					collValues = null;
				}
				values = Utils.GetFilterSql(value);
			}
		}

		public bool SearchEnabled
		{
			get
			{
				return searchEnabled;
			}
			set
			{
				searchEnabled = value;
			}
		}

		public string[] CollValues
		{
			get	{
				// Carriage returns are removed before splitting; an empty Values yields one empty
				// element, which GetControl skips.
				if (collValues == null){
					string aValues = Values;
					aValues = aValues.Replace("\r","");
					collValues = aValues.Split(SplitForValue);
				}
				return collValues;
			}
		}

		string _value = string.Empty;
		public string Value
		{
			get { return _value; }
			set
			{
				// Normalizes by ValueType before storing: DateTime input failing Utils.IsDate
				// becomes the current time as text, Float input failing Utils.IsFloat becomes "0",
				// and Text passes through.
				string val = value;
				//验证数据类型
				switch (ValueType)
				{
					case ExtendValueType.DateTime:
						if (val == null || !Utils.IsDate(val))
							val = DateTime.Now.ToString();
						break;
					case ExtendValueType.Text:
						break;
					case ExtendValueType.Float:
						if (!Utils.IsFloat(val))
							val = "0";
						break;
				}

				_value = Utils.GetFilterSql(val);
			}
		}

		/// <summary>
		/// Zero selects a single-line text box in GetControl; any other value selects a multiline
		/// one.
		/// </summary>
		int textBoxLine = 0;
		public int TextBoxLine
		{
			get
			{
				return textBoxLine;
			}
			set
			{
				textBoxLine = value;
			}
		}

		public string GoodsClassIdStr
		{
			get
			{
				return goodsClassIdStr;
			}
			set
			{
				goodsClassIdStr = Utils.GetFilterSql(value);
				// Setting the string re-parses goodsClassIDs at once, so a non-numeric part throws
				// here.
				InitGoodsClassIDs(goodsClassIdStr);
			}
		}

		public int[] GoodsClassIDs
		{
			get
			{
				if (goodsClassIDs == null)
				{
					// Parses lazily on first read when only the string was loaded.
					InitGoodsClassIDs(goodsClassIdStr);
				}
				return goodsClassIDs;
			}
			set
			{
				goodsClassIDs = value;
				// Setting the array regenerates the pipe-separated string.
				InitGoodsClassIdStr(goodsClassIDs);
			}
		}

		public bool IsUserOperate
		{
			get
			{
				return isUserOperate;
			}
			set
			{
				isUserOperate = value;
			}
		}
		#endregion
    }
}
