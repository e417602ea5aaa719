/*
 * Holds watermark settings read from the Config basic info. The on flag and the type are true only
 * when their stored value is "1", and the text is copied as it is. Lucency and the alignments keep
 * their defaults.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;

namespace TalleLor.Components.Utility
{
	using Configs = TalleLor.Components.Business.Configs;
	/// <summary>
	/// 水印设置
	/// </summary>
	public  class Water
	{
		public bool IsWaterMark=false;
		public bool WaterType=false;
		public byte Lucency=5;
		public VAlign VAlign=VAlign.Bottom;
		public Align Align=Align.Right;
		public string WaterObject="";

		public Water(Config c)
		{
			IsWaterMark =(c.BasicInfo[Configs.BasicConfigNames.IsOpenWaterMark].ToString()=="1"?true:false);
			WaterType=(c.BasicInfo[Configs.BasicConfigNames.WaterType].ToString()=="1"?true:false);
			WaterObject=c.BasicInfo[Configs.BasicConfigNames.WaterString].ToString();
		}
	}
}
