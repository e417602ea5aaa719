/*
 * Edit form for one advertisement: it loads the record given by the request's ID, deletes it when
 * ty=del, or saves the form as an insert or an update. Page_Load creates an empty Advertisement,
 * calls InitData only on the first request, and calls InitScript on every request. InitScript
 * gives client script the rendered IDs of the form controls. submit_Click builds the record again
 * from the request ID and the form, saves it, and redirects to AdminVertisement.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
 public class AdminVertisementEdit : CalveLiaAdminPage
 {
  /// <summary>
  /// This field is set again in Page_Load, InitData and submit_Click, because each request gets a
  /// new page instance.
  /// </summary>
  Advertisement ad;
  private int id;


  protected System.Web.UI.HtmlControls.HtmlForm Form1;
  protected System.Web.UI.WebControls.DropDownList adMode;
  protected System.Web.UI.WebControls.RadioButton adType0;
  protected System.Web.UI.WebControls.RadioButton adType1;
  protected System.Web.UI.WebControls.DropDownList showLocation;
  protected System.Web.UI.WebControls.TextBox startTime;
  protected System.Web.UI.WebControls.TextBox endTime;
  protected System.Web.UI.WebControls.TextBox name;
  protected System.Web.UI.WebControls.TextBox imgUrl;
  protected System.Web.UI.WebControls.TextBox linkUrl;
  protected System.Web.UI.WebControls.TextBox title;
  protected System.Web.UI.WebControls.TextBox left;
  protected System.Web.UI.WebControls.TextBox top;
  protected System.Web.UI.WebControls.TextBox width;
  protected System.Web.UI.WebControls.TextBox height;
  protected System.Web.UI.WebControls.RadioButton show;
  protected System.Web.UI.WebControls.RadioButton show1;
  protected System.Web.UI.WebControls.TextBox keyFlag;
  protected TalleLor.Controls.HtmlEditor content;
  protected System.Web.UI.WebControls.Button submit;
	
  protected void Page_Load(object sender, System.EventArgs e)
  {
   ad=new Advertisement();
   if(!IsPostBack)
    this.InitData();
   this.InitScript();
  }

  private void InitScript()
  {			
   //客户端点击输入框时驱动日历(一期)
   startTime.Attributes["onclick"]="getDateString(this,oCalendarChs)";
   // Both date boxes open the client calendar object oCalendarChs when clicked.
   endTime.Attributes["onclick"]="getDateString(this,oCalendarChs)";
   System.Text.StringBuilder csvScript =new System.Text.StringBuilder();
   // The con array maps logical names to rendered ClientIDs, which may differ from the server IDs,
   // so the client InitScript can find the controls. The key "adType" maps to adType0.
   csvScript.Append("<script>var con = new Array();");
   csvScript.Append("con['adType'] = '"+ adType0.ClientID +"';\n");
   csvScript.Append("con['adType1'] = '"+ adType1.ClientID +"';\n");
   csvScript.Append("con['name'] = '"+ name.ClientID +"';\n");
   csvScript.Append("con['adMode'] = '"+ adMode.ClientID +"';\n");
   csvScript.Append("con['linkUrl'] = '"+ linkUrl.ClientID +"';\n");
   csvScript.Append("con['imgUrl'] = '"+ imgUrl.ClientID +"';\n");
   csvScript.Append("con['title'] = '"+ title.ClientID +"';\n");
   csvScript.Append("con['show'] = '"+ show.ClientID +"';\n");
   csvScript.Append("con['show1'] = '"+ show1.ClientID +"';\n");
   csvScript.Append("InitScript();\n");
   csvScript.Append("</script>");
   string strScript= csvScript.ToString();
   // The startup script is written near the end of the form, so the controls it names already
   // exist when it runs.
   Page.RegisterStartupScript("con", strScript);
  }

  private void InitData()
  {
   id=Utils.GetID();
   if(Request.QueryString["ty"]=="del")
   {
    //delete this id;
    ad.Delete(id);
    // Response.Redirect ends the response, so the loading code below is not reached after a
    // delete.
    Response.Redirect("AdminVertisement.aspx");
   }
   ad=new Advertisement(id);
   // HaveError is false when the record loaded. Otherwise the form stays blank and the button
   // becomes "添加".
   if(!ad.HaveError)
   {
    if(ad.ADType==0)
    {
     adType0.Checked=true;
     adType1.Checked=false;
    }
    else
    {
     adType0.Checked=false;
     adType1.Checked=true;
    }
    // Name is filled here for modes above 3, and filled again below whenever it is not empty.
    if(ad.ADMode>3)
    {
     name.Text=ad.Name;
    }
    imgUrl.Text=ad.ImgUrl;
    linkUrl.Text=ad.LinkUrl;
    title.Text=ad.Title;
    if(ad.IsShow)
    {
     show.Checked=true;
     show1.Checked=false;
    }
    else
    {
     show.Checked=false;
     show1.Checked=true;
    }
    if(ad.Name!=null&&ad.Name!="")
    {
     name.Text=ad.Name;
    }
    // The stored ADMode is used as the list index, so the drop-down's item order must match the
    // mode numbers. The same applies to ShowPositioin below.
    adMode.SelectedIndex=ad.ADMode;

    content.Text=ad.Content;
                
    startTime.Text=ad.StartTime.ToString();
    endTime.Text=ad.EndTime.ToString();
    left.Text=ad.Left.ToString();
    top.Text=ad.Top.ToString();
    keyFlag.Text=ad.KeyFlag;
    width.Text=ad.Width.ToString();
    height.Text=ad.Height.ToString();
    showLocation.SelectedIndex=ad.ShowPositioin;
   }
   else
   {
    submit.Text="添加";
   }
  }
  #region Web 窗体设计器生成的代码
  protected override void OnInit(EventArgs e)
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
   this.submit.Click += new System.EventHandler(this.submit_Click);

  }
  #endregion

  private void submit_Click(object sender, System.EventArgs e)
  {
   ad=new Advertisement();
   // The ID is read again because the field from InitData is not kept between requests. An ID of 0
   // leaves ad as a new, empty record.
   id=Utils.GetID();
   if(id!=0)
    ad=new Advertisement(id);
   ad.ADType=adType0.Checked?0:1;
   // A blank name box leaves the loaded Name unchanged.
   if(name!=null&&name.Text!="")
   {
    ad.Name=name.Text;
   }
   ad.ImgUrl=imgUrl.Text;
   ad.Title=title.Text;
   ad.LinkUrl=linkUrl.Text;
   ad.IsShow=show.Checked;
   ad.Content=content.Text;
   // Left, Top, Width and Height are converted from the text boxes with Utils.GetID.
   ad.Left=Utils.GetID(left.Text);
   ad.KeyFlag=keyFlag.Text;
   ad.Top=Utils.GetID(top.Text);
   ad.Width=Utils.GetID(width.Text);
   ad.Height=Utils.GetID(height.Text);
   // A date is only changed when its text passes Utils.IsDate. Otherwise the loaded or default
   // value stays.
   if(Utils.IsDate(startTime.Text))
    ad.StartTime=Convert.ToDateTime(startTime.Text);
   if(Utils.IsDate(endTime.Text))
    ad.EndTime=Convert.ToDateTime(endTime.Text);

   ad.ADMode=adMode.SelectedIndex;
   // A mode value of "1" forces position 1, whatever is selected in showLocation.
   if(adMode.SelectedValue == "1") 
   {
    ad.ShowPositioin=1;
   } 
   else 
   {
    ad.ShowPositioin=showLocation.SelectedIndex;
   }
   // An update is made only for a record that loaded without error and has a non-zero ID. Any
   // other case is inserted.
   if(!ad.HaveError&&ad.ID!=0)
   {
    ad.Update();
   }
   else
   {
    ad.Insert();
   }
   Response.Redirect("AdminVertisement.aspx");
  }

 }
}
