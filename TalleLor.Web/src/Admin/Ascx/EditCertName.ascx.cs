/*
 * Admin control that shows the configured certificate file name and lets an admin upload a file
 * whose extension is "cert" into the "Up" folder. InitData copies the name from Config.Current
 * into TextBox1 on each load. UpButton_Click checks that an upload exists, has a name and has the
 * right extension. It then saves the file and writes the text box value, passed through
 * Utils.GetFilterSql, back into the configuration with Update.
 */
namespace TalleLor.Web.Admin.Ascx
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using Configs = TalleLor.Components.Business.Configs;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class EditCertName : UserControl
    {
        protected HtmlTable Table;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlInputFile File1;
        protected Button UpButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        private void InitData()
        {
            Config current = Config.Current;
            this.TextBox1.Text = current.BasicInfo[Configs.BasicConfigNames.CertFileName].ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        protected void UpButton_Click(object sender, EventArgs e)
        {
            if (base.Request.Files.Count != 0)
            {
                string filename = base.Request.Files[0].FileName;
                if (filename.Length > 0)
                {
                    // From here on, filename holds only the text after the last dot; for
                    // "C:\certs\site.cert" that is "cert". With no dot, index is -1 and the whole
                    // name is kept.
                    int index = filename.LastIndexOf(".");
                    filename = filename.Substring(index + 1);
                    string extension;
                    // The comparison ignores case, so "CERT" is accepted as well.
                    if (string.Compare(filename, "cert", true) == 0)
                    {
                        extension = base.Request.Files[0].FileName.Substring(index + 1);
                        base.Request.Files[0].SaveAs(base.Server.MapPath("Up") + @"\" + filename.Substring(filename.LastIndexOf(@"\") + 1));
                        base.Response.Write("<script>window.alert('文件上传成功');</script>");
                    }
                    else
                    {
                        base.Response.Write("<script>window.alert('你选择的文件类型有错，请重新选择');</script>");
                        // A wrong extension returns before the configuration is touched.
                        return;
                    }
                    // The configuration is changed only after the file has been saved.
                    string certName = this.TextBox1.Text;
                    Config current = Config.Current;
                    current.BasicInfo[Configs.BasicConfigNames.CertFileName] = Utils.GetFilterSql(certName);
                    current.Update();
                }
                else
                {
                    base.Response.Write("<script>window.alert('你没有选择的文件');</script>");
                }
            }
            else
            {
                // With no Files entry at all, plain text is written instead of a script alert.
                base.Response.Write("你没有选择文件");
            }
        }
    }
}
