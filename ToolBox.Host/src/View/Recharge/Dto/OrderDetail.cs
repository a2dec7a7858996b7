/*
 * Holds one order's settings; order and pay types start at 1, other members at defaults.
 */
namespace ToolBox.Host.View.Recharge.Dto
{
    public class OrderDetail
    {
        public int OrderType { get; set; } = 1;
        public int PayType { get; set; } = 1;
        public int ProudctType { get; set; }
        public string ProudctName { get; set; }
        public int UserCouponId { get; set; }
    }
}
