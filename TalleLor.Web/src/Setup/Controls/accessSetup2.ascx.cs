namespace TalleLor.Web.Setup.Controls
{
	using System;
	using System.IO;
	using System.Text.RegularExpressions;
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.DBProvider;

	/// <summary>
	///		accessSetup2：Access 数据库安装的第二步。建立 TalleLor.Config 所指的数据库文件，执行
	///		Setup/access.sql 建表并写入初始数据，加入管理员，再保存 TalleLor.Config（与 setup2 相同）。
	///		数据访问组件是 TalleLor.Config 的 DbProviderName 所指的提供程序。
	/// </summary>
	public class accessSetup2 : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox dataBasePath;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox adminName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox adminPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Literal result;
		protected System.Web.UI.WebControls.Button Button1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			result.Text = "";
			if (!IsPostBack)
				dataBasePath.Text = Utils.ShopConfig.DataBasePath;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// 必填项为空时验证控件已给出提示，不安装
			if (!Page.IsValid) return;

			BaseConfigInfo setting = Utils.ShopConfig;
			setting.DataBaseType = DataBaseType.Access;
			setting.DataBasePath = dataBasePath.Text.Trim();

			string file = Utils.DataBasePath;
			string sqlpath = Utils.SiteRootAndPath + "Setup/access.sql";
			string content = SFile.GetFileContent(sqlpath);
			if (content == null)
			{
				this.result.Text = sqlpath;
				return;
			}

			try
			{
				// 新的空数据库文件，由提供程序打开后建表
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.Create(file).Close();
				content = Regex.Replace(content, "^--.*$", "", RegexOptions.Multiline);
				foreach (string sql in content.Split(';'))
				{
					if (sql.Trim().Length > 0) AccHelper.ExecuteNonQuery(sql);
				}
				AddRecord();
			}
			catch (Exception ex)
			{
				if (Utils.IsDebug) Utils.Write(ex.ToString());
				this.result.Text = ex.Message;
				return;
			}

			setting.Initialize = 1;
			SerializableHelper.Save(setting, Utils.SiteRootAndPath + "TalleLor.Config");

			Response.Redirect("?step=3");
		}

		private void AddRecord()
		{
			TalleLor.Components.Business.Admin admin = new TalleLor.Components.Business.Admin();
			admin.Name = adminName.Text;
			admin.SetNewPassword(adminPassword.Text);

			//插入管理员记录（与 setup2 相同：启用的系统管理员）
			string insertsql = "insert into Cyvoria_Admin (UserName,UserPassword,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Authority,State,IsSystemAdmin)";
			insertsql += " values(@UserName,@UserPassword,'',Now(),Now(),0,'',true,true)";
			AccHelper.ExecuteNonQuery(insertsql,
				new OleDbParameter("@UserName", admin.Name),
				new OleDbParameter("@UserPassword", admin.Password));
		}
	}
}
