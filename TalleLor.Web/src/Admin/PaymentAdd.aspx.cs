/*
 * Adds or edits a payment method. The pid query value chooses edit (above zero) or add, and the
 * gateway value preselects an entry in the Gateway list built from PayConfig. SetPayItem shows or
 * hides the Email, Account and Keys rows from the chosen gateway's flags, both on first load and
 * when the selection changes. Save stores the record and leads back to PayMentList.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Pay;

namespace TalleLor.Web.Admin
{
    public partial class PayMentAdd : AdminPage
    {
        int pid = 0;
        string gway = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // These are read on every request, postbacks included, so Save_Click sees the same pid
            // as the first load.
            pid = GetIntPara("pid");
            gway = GetStringPara("gateway");
            if (!IsPostBack)
            {
                InitData();
            }
        }
        /// <summary>
        /// 数据初始化
        /// </summary>
        void InitData()
        {
            IList<PayInfo> list = PayConfig.GetList();
            ListItem li;
            foreach (PayInfo value in list)
            {
                li = new ListItem(value.Description, value.Name);
                // If no entry matches gway, none is flagged and the list falls back to its first
                // item.
                if (value.Name == gway)
                {
                    li.Selected = true;                    
                }
                Gateway.Items.Add(li);
            }
            Gateway.DataBind();
            // Runs after the list is filled so SelectedValue reflects the preselected gateway.
            SetPayItem(Gateway.SelectedValue);
            if (pid > 0)
            {
                PayMentInfo value = new PayMent().GetModel(pid);
                Name.Text = value.Name;
                Account.Text = value.Account;
                Keys.Text = value.Keys;
                Sequence.Text = value.Sequence.ToString();
                Description.Value = value.Description;
                Email.Text = value.Email;
                Save.EditId = pid;
            }
        }
        /// <summary>
        /// 设置支付方式的外观
        /// </summary>
        /// <param name="gateWay"></param>
        private void SetPayItem(string gateWay)
        {
            PayInfo info = PayConfig.GetModel(gateWay);
            EmailShow.Visible = info.Email;
            AccountShow.Visible = info.Account;
            KeysShow.Visible = info.Keys;

        }
        protected void Save_Click(object sender, EventArgs e)
        {
            // Editing starts from the stored record, so fields not on this form keep their values.
            PayMentInfo model=pid>0?new PayMent().GetModel(pid):new PayMentInfo();
            model.Name=Name.Text;
            model.Gateway=Gateway.SelectedValue;
            model.Account=Account.Text;
            model.Keys=Keys.Text;
            // A non-numeric Sequence throws a FormatException here.
            model.Sequence=Convert.ToInt32(Sequence.Text);
            model.Description=Description.Value;
            model.Email=Email.Text;
            if(pid>0)
            {
                new PayMent().Update(model);
                Confirm("修改成功","PayMentList.aspx");
            }
            else
            {
                new PayMent().Add(model);
                Confirm("添加成功","PayMentList.aspx");
            }
        }
        protected void Gateway_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPayItem(Gateway.SelectedValue);
        }
    }
}
