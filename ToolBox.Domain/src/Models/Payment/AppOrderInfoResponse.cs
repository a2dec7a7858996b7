namespace ToolBox.Domain.Models.Payment;

/// <summary>
/// 套餐价格：Num months of product Type for Amount.
/// </summary>
public class AppOrderInfoResponse
{
    public int Type { get; set; }

    public int Num { get; set; }

    public decimal Amount { get; set; }
}
