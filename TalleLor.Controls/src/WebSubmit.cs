using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// 提交按钮：CausesValidation 时，只有本按钮验证组的验证控件都通过才引发 Click。
    /// </summary>
    [ToolboxData("<{0}:WebSubmit runat=server></{0}:WebSubmit>")]
    public class WebSubmit : Button
    {
        protected override void OnClick(EventArgs e)
        {
            if (CausesValidation && !Page.IsValid)
                return;
            base.OnClick(e);
        }
    }
}
