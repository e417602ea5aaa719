/*
 * Loads the map-build period and last build time from the shared basic settings, passes them to
 * the base period check, and writes them back to the settings on Update.
 */
using System;

namespace TalleLor.Components.Business.Configs
{

	public class BuildMapConfig: BaseConfig
	{
		public BuildMapConfig()
		{
			// InitConfig must run before the reads below because they use config, and a stored
			// value that Convert cannot parse throws here.
			InitConfig();
			//define basic settings
			this.BuildMapPeriods = Convert.ToInt32(config.BasicInfo[BasicConfigNames.BuildMapPeriods]);
			this.LastBuildMapTime = Convert.ToDateTime(config.BasicInfo[BasicConfigNames.LastBuildMapTime]);
		}

		/// <summary>
		/// check out that if time's up
		/// </summary>
		/// <returns>
		/// 检查是否到了生成的日期
		/// </returns>
		public int CheckBuild()
		{
			return base.GetDaysByPeriods(this.BuildMapPeriods, this.LastBuildMapTime);
		}

		/// <summary>
		/// Update the changings
		/// </summary>
		public void Update()
		{
			config.BasicInfo[BasicConfigNames.BuildMapPeriods] = this.BuildMapPeriods;
			config.BasicInfo[BasicConfigNames.LastBuildMapTime] = this.LastBuildMapTime;
			config.Update();
		}

		/// <summary>
		/// These defaults last only until the constructor replaces both with the stored settings.
		/// </summary>
		private DateTime lastBuildMapTime = System.DateTime.Now;
		private int buildMapPeriods = 7;

		#region properties

		public int BuildMapPeriods
		{
			get
			{
				return this.buildMapPeriods;
			}
			set
			{
				this.buildMapPeriods = value;
			}
		}

		public DateTime LastBuildMapTime
		{
			get	
			{
				return lastBuildMapTime;
			}
			set
			{
				lastBuildMapTime = value;
			}
		}

		#endregion

	}
}
