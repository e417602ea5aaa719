/*
 * Page whose behaviour comes wholly from ValidateCodeBase. It adds only the form field.
 */
namespace TalleLor.Web
{
    using TalleLor.Components.WebBase;
    using System.Web.UI.HtmlControls;

    public class ValiDateCode : ValidateCodeBase
    {
        protected HtmlForm Form1;
    }
}
