/*
 * Server control that picks a user control by the current site theme and its skinname, loads it,
 * and hands it showid and pagesize. For example, skinname "News" loads
 * /Themes/<theme>/Ascx/News.ascx. showid lives in ViewState so it survives postbacks; pagesize
 * does not.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Config;

namespace TalleLor.Web.Component
{
    /// <summary>
    /// Summary description for WebSkin
    /// </summary>
    [ParseChildren(true)]
    public class WebSkin : System.Web.UI.Control,INamingContainer
    {
        public string skinname="";
        public int pagesize = 0;

        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
         public  int showid
         {
             get
             {
                 int i;
                 // Casts the ViewState entry to int, returning 0 when nothing has set it yet.
                 object o = ViewState["showid"];
                 // Returns 0 when nothing has set the value yet.
                 i = o == null ? 0 : (int)o;
                 return i;
             }
             set
             {
                 ViewState["showid"] = value;
             }
         }
        protected  override void CreateChildControls()
        {
            // The loaded control must derive from ControlBase, or the cast throws
            // InvalidCastException. The values are copied before Controls.Add, so the child
            // already has them when its lifecycle starts.
            ControlBase cb = (ControlBase)Page.LoadControl(@"/Themes/" + SiteConfig.GetTheme + @"/Ascx/" + skinname + ".ascx");
            cb.showid = this.showid;
            cb.pagesize=pagesize;
            Controls.Add(cb);
            base.CreateChildControls();
       }
    }
}
