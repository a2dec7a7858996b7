namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 图片验证码请求
/// </summary>
public class ImageVerifyCodeRequest
{
    public string ImageVerifyCode { get; set; }
}
