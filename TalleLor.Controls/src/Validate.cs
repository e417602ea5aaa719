using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 输入验证控件：ControlToValidate 的值为空时不通过（AllowEmpty 为 true 时通过），
    /// 不为空时须整串符合 ValidationExpression（为空则不检查格式）；不通过时显示 ErrorMessage（或 Text）。
    /// 同时为页面登记客户端函数 PageIsValid()，按同样的规则检查页上所有 Validate，并显示或隐藏各自的提示。
    /// </summary>
    [ToolboxData("<{0}:Validate runat=server></{0}:Validate>")]
    public class Validate : BaseValidator
    {
        public Validate()
        {
            // 客户端检查由 PageIsValid() 完成，不用 WebUIValidation.js
            EnableClientScript = false;
        }

        /// <summary>
        /// 允许为空
        /// </summary>
        public bool AllowEmpty
        {
            get { return ViewState["AllowEmpty"] != null && (bool)ViewState["AllowEmpty"]; }
            set { ViewState["AllowEmpty"] = value; }
        }

        /// <summary>
        /// 格式（正则表达式，须整串匹配）
        /// </summary>
        public string ValidationExpression
        {
            get { return ViewState["ValidationExpression"] == null ? "" : (string)ViewState["ValidationExpression"]; }
            set { ViewState["ValidationExpression"] = value; }
        }

        protected override bool EvaluateIsValid()
        {
            string value = GetControlValidationValue(ControlToValidate);
            if (value == null || value.Trim().Length == 0)
                return AllowEmpty;
            if (ValidationExpression.Length == 0)
                return true;
            Match m = Regex.Match(value, ValidationExpression);
            return m.Success && m.Index == 0 && m.Length == value.Length;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(typeof(Validate), "PageIsValid", "<script type=\"text/javascript\">\r\n" +
                "function PageIsValid(){\r\n" +
                "  var ok = true;\r\n" +
                "  if (typeof(TalleLor_Validates) == 'undefined') return true;\r\n" +
                "  for (var i = 0; i < TalleLor_Validates.length; i++) {\r\n" +
                "    var v = TalleLor_Validates[i], c = document.getElementById(v[0]), m = document.getElementById(v[1]);\r\n" +
                "    if (!c || !m || c.value == null) continue;\r\n" +
                "    var good = c.value.replace(/^\\s+|\\s+$/g, '').length == 0 ? v[3] : (v[2] == '' || new RegExp('^(?:' + v[2] + ')$').test(c.value));\r\n" +
                "    m.style.display = good ? 'none' : '';\r\n" +
                "    if (!good) ok = false;\r\n" +
                "  }\r\n" +
                "  return ok;\r\n" +
                "}\r\n</script>\r\n");
            cs.RegisterArrayDeclaration("TalleLor_Validates", "['" + GetControlRenderID(ControlToValidate) + "','" + ClientID + "'," +
                HttpUtility.JavaScriptStringEncode(ValidationExpression, true) + "," + (AllowEmpty ? "true" : "false") + "]");
        }

        /// <summary>
        /// 提示总是输出（通过时隐藏），以便 PageIsValid() 显示它。
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            AddAttributesToRender(writer);
            if (IsValid)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(Text.Length > 0 ? Text : ErrorMessage);
            writer.RenderEndTag();
        }
    }
}
