namespace TalleLor.Controls
{
    /// <summary>
    /// 编辑器样式
    /// </summary>
    public enum EditorStyle
    {
        /// <summary>
        /// Office 2003
        /// </summary>
        Office2003 = 0,

        /// <summary>
        /// Office 2000
        /// </summary>
        Office2000 = 1,

        /// <summary>
        /// Office XP
        /// </summary>
        OfficeXP = 2,

        /// <summary>
        /// Office Mac
        /// </summary>
        Office_Mac = 3
    }

    /// <summary>
    /// 语言
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        zh_CN = 0,

        /// <summary>
        /// 繁体中文
        /// </summary>
        zh_TW = 1,

        /// <summary>
        /// 英文
        /// </summary>
        En = 2
    }

    /// <summary>
    /// 按钮样式
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// LinkButton
        /// </summary>
        LinkButton = 0,

        /// <summary>
        /// HyperLink
        /// </summary>
        HyperLink = 1,

        /// <summary>
        /// 上一页/下一页链接（同 HyperLink）
        /// </summary>
        PreviousNext = HyperLink,

        /// <summary>
        /// 数字页码链接（同 HyperLink）
        /// </summary>
        NumericButton = HyperLink
    }

    /// <summary>
    /// 数据源类型
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// 仅当前页
        /// </summary>
        OnlyCurrentPage,

        /// <summary>
        /// 全部数据
        /// </summary>
        AllData
    }
}
