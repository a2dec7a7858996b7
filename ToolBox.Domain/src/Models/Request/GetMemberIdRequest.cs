/*
 * Holds one settable string, supplierDomain, as the request's only field.
 */
namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 店铺查会员ID请求
/// </summary>
public class GetMemberIdRequest
{
    public string supplierDomain { get; set; }
}
