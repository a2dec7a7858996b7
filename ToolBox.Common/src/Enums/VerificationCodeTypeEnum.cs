/*
 * Defines four verification code kinds, numbered 1 to 4; the default value 0 matches none of them.
 */
namespace ToolBox.Common.Enums
{
    public enum VerificationCodeTypeEnum
    {
        SmsRegister = 1,
        SmsLogin = 2,
        SmsPassword = 3,
        SmsPhone = 4, 
    }
}
