using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin.ProductManager
{
    public partial class AttributeAdd : AdminPage
    {
        int cid = 0;
        int aid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both ids are read on every request, so they are also available on a postback.
            cid = GetIntPara("cid");
            aid = GetIntPara("aid");
            if (!IsPostBack)
                LoadData();
        }

        /// <summary>
        /// Nothing is loaded here, so the form controls start empty.
        /// </summary>
        private void LoadData()
        {

        }

        protected void Save_Click(object sender, EventArgs e)
        {
        }
    }
}
