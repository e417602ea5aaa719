/*
 * User control for one promotion gift offer. It shows the promotion text and gift name, a checkbox
 * to choose the gift and a quantity box. Its settings come from the write-only properties or from
 * InitPromotionGoodsInfo, and they must be set before Page_Load, where InitData wires the client
 * script handlers, pre-checks gifts that already have a quantity, and disables the choice when the
 * spend is below the promotion minimum.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// PromotionGoods 的摘要说明。
	/// </summary>
	public class PromotionGoods : CalveLiaControl
	{
		#region 基本de页面类
		protected System.Web.UI.WebControls.Literal pName;
		protected System.Web.UI.WebControls.Literal title;
		protected System.Web.UI.WebControls.CheckBox cb;
		protected System.Web.UI.WebControls.Literal gName;
		protected System.Web.UI.WebControls.TextBox count;
		#endregion

		private string promotionName = "";
		private string goodsName = "";
		private int goodsID = 0;
		private int promotionID = 0;
		private decimal minConsumeMoney = 0;
		private decimal appendMoney = 0;
		private decimal consumeMoney = 0;
		/// <summary>
		/// Gift quantity already chosen. Any value above zero shows the gift as selected.
		/// </summary>
		private int qty = 0;

		/*声我de属性
		** 赠品名称, 赠品id ,促销活动id,最低消费值(0:无限制),附加消费值
		*/
		public string PromotionName
		{
			set
			{
				promotionName = value;
			}
		}
		public string GoodsName
		{
			set
			{
				goodsName = value;
			}
		}
		public int GoodsID
		{
			set
			{
				goodsID = value;
			}
		}
		public int PromotionID
		{
			set
			{
				promotionID = value;
			}
		}

		public decimal MinConsumeMoney
		{
			set
			{
				minConsumeMoney = value;
			}
		}
		public decimal AppendMoney
		{
			set
			{
				appendMoney = value;
			}
		}
		public decimal ConsumeMoney
		{
			set
			{
				consumeMoney = value;
			}
		}
		/// <summary>
		///赠品de数量
		/// </summary>
		public int Qty
		{
			set
			{
				qty = value;
			}
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitData();
		}

		private void InitData()
		{
			//设置可用
			cb.Attributes["onclick"]="giftChecked(this,"+promotionID.ToString()+")";
			//输入文本数量
			count.Attributes["onblur"]="return checkSum(this,"+promotionID.ToString()+")";
			count.Attributes["onkeydown"]="return InputNum()";

			//如果赠品已经是赠品列表中de商品,则把选中设置可用
			if(qty>0)
			{
				cb.Checked = true;
				count.Text = qty.ToString();
			}
			//设置最低折扣值是否显示
			if(minConsumeMoney > consumeMoney)
			{
				//不可用
				String temp = "<b>"+Language.PromotionGoods_Info.Replace("$money$","<font color=red>"+Utils.GetMoneyString(minConsumeMoney-consumeMoney)+"</font>") +"</b>";
				this.BinderLiteral(title,temp);
				cb.Enabled=false;
				count.Enabled = false;
			}
			//设置促销描述
			if(promotionName=="")
			{
				// Builds the default description from the language template by filling the minimum
				// spend, the extra charge and the gift name.
				promotionName = Language.PromotionGoods_PromotionName.Replace("$minConsumeMoney$",Utils.GetMoneyString(minConsumeMoney))
					.Replace("$appendMoney$",Utils.GetMoneyString(appendMoney)).Replace("$goodsName$",goodsName);
			}
			this.BinderLiteral(pName,promotionName);
			this.BinderLiteral(gName,goodsName);
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需de方法 - 不要使用代码编辑器修改
		/// 此方法de内容。
		/// </summary>
		private void InitializeComponent()
		{    
			
		}

		/// <summary>
		/// Fills the fields from one promotion row. It does not set qty, consumeMoney or
		/// promotionName, so those keep their defaults unless their properties are set.
		/// </summary>
		public void InitPromotionGoodsInfo(System.Data.DataRowView drv)
		{
			//设置行数据
			promotionID = Convert.ToInt32(drv["ID"]);
			goodsName = drv["GoodsName"].ToString();
			goodsID = Convert.ToInt32(drv["GoodsID"]);
			minConsumeMoney = Convert.ToDecimal(drv["MinConsumeMoney"]);
			appendMoney = Convert.ToDecimal(drv["AppendGoodsMoney"]);
		}
	}
}
