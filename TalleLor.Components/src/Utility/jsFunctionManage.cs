namespace TalleLor.Components.Utility
{
    /// <summary>
    /// js函数
    /// </summary>
    public enum JSFunction
    {
        /// <summary>
        /// 获取最大id
        /// </summary>
        GetSizeForMax,

        /// <summary>
        /// 初始化页面
        /// </summary>
        InitPage,

        /// <summary>
        /// 转到某页
        /// </summary>
        GoInitPage,

        /// <summary>
        /// 搜索页面
        /// </summary>
        Search,

        /// <summary>
        /// 获取附加信息
        /// </summary>
        GetExStr,

        /// <summary>
        /// 显示提示内容
        /// </summary>
        ShowAlert,

        /// <summary>
        /// 显示标价信息
        /// </summary>
        MarkPrice,

        /// <summary>
        /// 显示服务条款
        /// </summary>
        ServerClause,

        /// <summary>
        /// 只许输入数字
        /// </summary>
        CheckInputNumber,

        /// <summary>
        /// 自动显示上传的图片
        /// </summary>
        AutoShowUpImage,

        /// <summary>
        /// 对象转 JSON 文字
        /// </summary>
        JSON2a,

        /// <summary>
        /// 扩展属性的 JSON 处理
        /// </summary>
        JSONExtend
    }

    /// <summary>
    /// JavaScript远程执行接口函数
    /// </summary>
    public delegate void CYVORIATasks();
}
