namespace ToolBox.Common.Enums
{
    /// <summary>
    /// 数据采集授权应用
    /// </summary>
    public enum SysAppType
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        [System.ComponentModel.Description("淘宝")]
        Taobao = 1,
        /// <summary>
        /// 淘特
        /// </summary>
        [System.ComponentModel.Description("淘特")]
        TaoTe = 2,
        /// <summary>
        /// 天猫
        /// </summary>
        [System.ComponentModel.Description("天猫")]
        Tmall = 3,
        /// <summary>
        /// 淘特
        /// </summary>
        [System.ComponentModel.Description("淘特")]
        TaoTeTaobao = 4,
        /// <summary>
        /// 淘特
        /// </summary>
        [System.ComponentModel.Description("淘特")]
        TaoTeTmall = 5,
        /// <summary>
        /// 阿里1688
        /// </summary>
        [System.ComponentModel.Description("阿里1688")]
        Ali = 7,

        /// <summary>
        /// 快手
        /// </summary>
        [System.ComponentModel.Description("快手")]
        Kuaishou = 59,
    }
}
