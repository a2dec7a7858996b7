namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 功能使用记录请求
/// </summary>
public class UserOperationRecordRequest
{
    public int SaleProductType { get; set; }

    public string FunName { get; set; }

    public string Ip { get; set; }
}
