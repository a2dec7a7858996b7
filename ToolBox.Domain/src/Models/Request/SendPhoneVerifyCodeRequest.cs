namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 短信验证码请求
/// </summary>
public class SendPhoneVerifyCodeRequest
{
    public string Phone { get; set; }

    public string ImgVerifyKey { get; set; }

    public string ImgVerifyCode { get; set; }

    public int VerificationCodeType { get; set; }
}
