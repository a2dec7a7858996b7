namespace ToolBox.Common.Enums
{
    /// <summary>
    /// 系统用量处理类型
    /// </summary>
    public enum SystemUseLogTypeEnum
    {
        /// <summary>
        /// 签到赠送
        /// </summary>
        [System.ComponentModel.Description("签到赠送")]
        [Quantity(1)]
        Send_SignIn = 1,


        /// <summary>
        /// 创作扣费
        /// </summary>
        [System.ComponentModel.Description("创作扣费")]
        [Quantity(1)]
        Recovery_Create = 2,


        /// <summary>
        /// 订单充值
        /// </summary>
        [System.ComponentModel.Description("订单充值")]
        Order_Recharge = 3,

        /// <summary>
        /// 新用户注册赠送
        /// </summary>
        [System.ComponentModel.Description("新用户注册赠送")]
        [Quantity(30)]
        Send_Register = 4,



    }
}
