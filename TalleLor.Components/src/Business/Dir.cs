using System;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 上传目录：路径和目录树中显示的文字
	/// </summary>
	public class Dir
	{
		private string path;
		private string pathString;

		public Dir(string path)
		{
			this.path = path;
			this.pathString = path;
		}

		/// <summary>
		/// 由各级目录名和树状显示文字构成
		/// </summary>
		public Dir(string[] dirs, string pathString)
		{
			this.path = string.Join("/", dirs);
			this.pathString = pathString;
		}

		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		public string PathString
		{
			get { return pathString; }
		}

		/// <summary>
		/// 以 "/" 结尾的路径
		/// </summary>
		public string GetPath()
		{
			return path.EndsWith("/") ? path : path + "/";
		}
	}
}
