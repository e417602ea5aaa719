/*
 * Creates or edits a shipping method from an admin form. Page_Load reads the "sid" query value on
 * every request into a field that InitData and Save_Click both use. On first load InitData fills
 * the form from the stored record. On save, the same id decides whether the record is reloaded and
 * updated or a new one is added, and either way the user goes on to the shipping list.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class ShippingAdd : AdminPage
    {
        /// <summary>
        /// InitData treats only 0 as a new record, while Save_Click treats any value not above 0 as
        /// new.
        /// </summary>
        int sid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            sid = GetIntPara("sid");
            if (!IsPostBack)
            {
                
                InitData();
            }
        }

        private void InitData()
        {
            // With no "sid" the form is left empty and Save adds a new shipping method.
            if (sid == 0) return; 
            ShippingInfo sInfo=new Shipping().GetModel(sid);
            Name.Text = sInfo.Name;
            Weight.Text = sInfo.Weight.ToString();
            AddWeight.Text = sInfo.AddWeight.ToString();
            Price.Text = sInfo.Price.ToString();
            AddPrice.Text = sInfo.AddPrice.ToString();
            Sequence.Text = sInfo.Sequence.ToString();
            Description.Value = sInfo.Description;
            // The button caption changes only when an existing record was loaded.
            Save.Text = "修改";

        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // Weight and AddWeight are parsed as integers and prices as decimals; text that does
            // not parse throws before anything is saved.
            ShippingInfo ship = sid > 0 ? new Shipping().GetModel(sid) : new ShippingInfo();
            ship.Name = Name.Text;
            ship.Weight = Convert.ToInt32(Weight.Text);
            ship.AddWeight = Convert.ToInt32(AddWeight.Text);
            ship.Price = Convert.ToDecimal(Price.Text);
            ship.AddPrice = Convert.ToDecimal(AddPrice.Text);
            ship.Sequence = Convert.ToInt32(Sequence.Text);
            ship.Description = Description.Value;
            // Editing starts from the stored record rather than a new one, so its fields that this
            // form does not set keep their values.
            if (sid > 0)
            {
                new Shipping().Update(ship);
                Confirm("修改成功", "ShippingList.aspx");
            }
            else 
            {
                new Shipping().Add(ship);
                Confirm("添加成功", "ShippingList.aspx");
            }
        }
    }
}
