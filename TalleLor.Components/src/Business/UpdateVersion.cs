/*
 * Holds one version record read from a DataRow whose columns may vary, setting each property only
 * when its column is present.
 */
using System;
using System.Data;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 版本信息
    /// </summary>
    public class UpdateVersion
    {
        private string updateShow = string.Empty;
        private string versionNumber = string.Empty;

        /// <summary>
        /// A column absent from the row's table leaves that property at its default: empty string,
        /// 0, or DateTime.MinValue.
        /// </summary>
        public UpdateVersion(DataRow dr)
        {
            if (dr.Table.Columns["UpdateShow"] != null) UpdateShow = dr["updateShow"].ToString();
            if (dr.Table.Columns["isBate"] != null) IsBate = Convert.ToInt32(dr["isBate"]);
            if (dr.Table.Columns["joinDate"] != null) JoinDate = Convert.ToDateTime(dr["joinDate"]);
            if (dr.Table.Columns["versionNumber"] != null) VersionNumber = dr["versionNumber"].ToString();
        }

        public string UpdateShow
        {
            get { return updateShow; }
            set { updateShow = value; }
        }

        public int IsBate { get; set; }

        public DateTime JoinDate { get; set; }

        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }
    }
}
