namespace ToolBox.Common.Enums
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskStatusEnum
    {
        /// <summary>
        /// 待执行
        /// 客户端可拉取当前任务数据
        /// </summary>
        [System.ComponentModel.Description("待执行")]
        wait = 0,

        /// <summary>
        /// 下载成功
        /// </summary>
        [System.ComponentModel.Description("下载成功")]
        downloadSuccess = 1,
        /// <summary>
        /// 下载失败
        /// </summary>
        [System.ComponentModel.Description("下载失败")]
        downloadFail = 2,

        /// <summary>
        /// 等待页面执行采集
        /// </summary>
        [System.ComponentModel.Description("等待页面执行采集")]
        waitPage = 3,

        /// <summary>
        /// 导出成功
        /// </summary>
        [System.ComponentModel.Description("导出成功")]
        exportSuccess = 4,
        /// <summary>
        /// 导出失败
        /// </summary>
        [System.ComponentModel.Description("导出失败")]
        exportFail = 5,

        /// <summary>
        /// 数据包转换成功
        /// </summary>
        [System.ComponentModel.Description("数据包转换成功")]
        packetTraned = 6,
        /// <summary>
        /// 数据包转换失败
        /// </summary>
        [System.ComponentModel.Description("数据包转换失败")]
        packetTranedFail = 7,



        /// <summary>
        /// 暂停
        /// </summary>
        [System.ComponentModel.Description("暂停")]
        stop=8,

        /// <summary>
        /// 待转换：no child is stored with this value, so TranProductJob closes a task only when
        /// each child has failed conversion or finished or failed export.
        /// </summary>
        [System.ComponentModel.Description("待转换")]
        WaitTran = 9,
    }
}
