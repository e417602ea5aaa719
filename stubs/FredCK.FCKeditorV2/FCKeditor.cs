// Stand-in for the third-party FCKeditor ASP.NET control (FredCK.FCKeditorV2.FCKeditor), which no
// package registry serves. It is not that editor: it renders a plain editable <textarea> holding
// Value and takes the posted text back into Value, which is all the pages use.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    [ToolboxData("<{0}:FCKeditor runat=server></{0}:FCKeditor>")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        /// <summary>The edited HTML.</summary>
        public string Value
        {
            get { return ViewState["Value"] == null ? "" : (string)ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Value)
                return false;
            Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            // A browser drops the first newline after <textarea>, so one is written before the text.
            writer.WriteLine();
            writer.Write(HttpUtility.HtmlEncode(Value));
            writer.RenderEndTag();
        }
    }
}
