/*
 * Setup step that takes administrator credentials and SQL Server connection details, opens the
 * database with MSSqlAccess, runs the table and stored procedure scripts, inserts the first admin
 * row, then saves the connection string into TalleLor.Config and moves to step 3. A failed open or
 * script writes a message to the result literal and returns before the config is saved. The ma
 * field is shared by Button1_Click and ExecuteSqlFile, so it must be opened before ExecuteSqlFile
 * runs.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using TalleLor.Components;
using TalleLor.Components.DBProvider;
using TalleLor.Components.Configs;
using TalleLor.Components.Business;

namespace TalleLor.Web.Setup.Controls
{
	/// <summary>
	///	setup2 的摘要说明。
	/// </summary>
	public class setup2 : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		protected System.Web.UI.WebControls.TextBox adminName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox adminPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox dataBaseIp;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox dataBaseUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox dataBasePassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox dataBaseName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Literal result;
		protected System.Web.UI.WebControls.Button Button1;

		private MSSqlAccess ma;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Clears the previous message on each load, so only the current attempt's error is
			// shown.
			result.Text="";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
		}
		#endregion

		#region Setp2
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BaseConfigInfo setting=Utils.ShopConfig;
			string connectstring=@"Data Source={0};User ID={1};Password={2};Initial Catalog={3};Pooling=true";
			// Spaces are removed only from the server value; user name, password and database name
			// go in as typed, e.g. server "db1 " and database "shop" give "Data
			// Source=db1;...;Initial Catalog=shop;Pooling=true".
			connectstring=String.Format(
				connectstring,
				dataBaseIp.Text.Replace(" ",""),
				dataBaseUserName.Text,
				dataBasePassword.Text,
				dataBaseName.Text);

			//初始化数据操作接口
			ma =new MSSqlAccess();

			// This local bool named result hides the Literal field of the same name, so the error
			// is written through this.result.
			bool result=ma.Open(connectstring);
			if(!result)
			{
				this.result.Text=ma.ErrorString;
				return;
			}

			// Tables are created before the stored procedures, and the admin row is inserted last.
			if(!ExecuteSqlFile("create_table.sql")) return;
			if(!ExecuteSqlFile("create_StoredProcedure.sql")) return;
			AddRecord(ma);

			ma.Close();

			//初始化配置
			setting.MainConnectstring=connectstring;
			// Reached only after both scripts and the admin insert ran without an early return.
			setting.Initialize=1;

			SerializableHelper.Save(setting,Utils.SiteRootAndPath+"TalleLor.Config");

			Response.Redirect("?step=3");
		}

		private bool ExecuteSqlFile(string fileName)
		{
			// Scripts are read from a setup folder under the site root, e.g.
			// setup\create_table.sql; a null content shows that path as the message.
			string sqlpath=Utils.SiteRootAndPath+"setup\\"+fileName;
			string content = SFile.GetFileContent(sqlpath);
			if(content==null)
			{
				this.result.Text=sqlpath;
				return false;
			}
			// Splits at each GO standing between whitespace, in any case, e.g. "CREATE TABLE
			// a(...)\r\nGO\r\nCREATE TABLE b(...)" gives two batches; GO is a batch separator for
			// SQL tools, not a T-SQL statement, so it cannot be sent as is.
			string[] sqls=Regex.Split(content,"[\r\n\t ]{1,}go[\r\n\t ]{1,}",RegexOptions.IgnoreCase);
			for(int i=0;i<sqls.Length;i++)
			{
				content=sqls[i];
				bool pass=false;
				// Pieces of 10 characters or fewer, such as blank text after the last GO, are not
				// executed.
				if(content.Length > 10)
					pass=true;
				try
				{
					if(pass)ma.ExecuteNonQuery(content);
				}
				catch(Exception ex)
				{
					if(Utils.IsDebug)Utils.Write(content+ex.Message);
					// Batches that already ran stay in effect; the loop stops at the first failing
					// batch.
					this.result.Text=ex.Message;
					return false;
				}

			}//end for
			return true;
		}

		private void AddRecord(MSSqlAccess ma)
		{
			TalleLor.Components.Business.Admin admin=new TalleLor.Components.Business.Admin();
			admin.Name=adminName.Text;
			// admin.Password is read after SetNewPassword, so the row stores the value in whatever
			// form that call leaves it.
			admin.SetNewPassword(adminPassword.Text);

			//插入基本参数记录
			string insertsql="insert into Cyvoria_Admin (UserName,UserPassword,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Authority,State,IsSystemAdmin)";
			// Single quotes in the name are doubled so they stay inside the SQL string, e.g. a'b
			// becomes a''b; a null name concatenates as empty text. The row is marked as system
			// admin, with login and logout times from getdate().
			insertsql+=" values('"+(admin.Name==null?null:admin.Name.Replace("'","''"))+"','"+admin.Password+"','',getdate(),getdate(),0,'',1,1)";
            ma.ExecuteNonQuery(insertsql);            
		}
		#endregion 
	}
}
