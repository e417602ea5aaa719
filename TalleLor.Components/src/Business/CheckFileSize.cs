using System;

using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 统计上传图片、数据和整个站点所占空间，记入基本设置
	/// </summary>
	public class CheckFileSize : BaseConfig
	{
		public CheckFileSize(bool init)
		{
			if (init)
				InitConfig();
		}

		/// <summary>
		/// 重新统计：isUpdateData 为真时连数据目录一起统计；isUser 表示由管理员手动发起
		/// </summary>
		public void UpdateFileSize(bool isUpdateData, bool isUser)
		{
			if (config == null)
				InitConfig();
			config.BasicInfo[BasicConfigNames.SystemImageSpaceSize] = SFile.GetImagesFileSize();
			if (isUpdateData)
				config.BasicInfo[BasicConfigNames.SystemDataSpaceSize] = SFile.GetDataFileSize();
			config.BasicInfo[BasicConfigNames.SystemSumSpaceSize] = SFile.GetAllFileSize();
			config.Update();
		}
	}
}
