using System;
using System.Data.SqlClient;
using TalleLor.Components;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business.Configs
{
	/// <summary>
	/// BaseConfig 基类
	/// </summary>
	public class BaseConfig : DbBaseClass
	{
		protected Config config = null;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public BaseConfig()
		{ }

		/// <summary>
		///  初始化Config实例 
		/// </summary>
		protected void InitConfig()
		{
			this.config = Config.Current;
		}

		/// <summary>
		///  获取随机天数 
		/// </summary>
		/// <param name="periods">周期</param>
		/// <param name="lastDate">最后时间</param>
		/// <returns>随机通过周期计算出的天数</returns>
		protected int GetDaysByPeriods(int periods, DateTime lastDate)
		{
			// The due date is lastDate plus a random number of days drawn from the period. For
			// example, last five days ago plus seven gives two days left. The result is clamped to
			// zero when the date has passed, and Days truncates partial days.
			int randomPeriods = Submit.GetRandomOfPeriods(periods);
			TimeSpan timeSpan = lastDate.AddDays(randomPeriods) - DateTime.Now;
			return (timeSpan.Days>0)?( timeSpan.Days ):0;
		}
	}
}
