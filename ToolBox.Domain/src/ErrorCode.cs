namespace ToolBox.Domain;

/// <summary>
/// Result.ErrorCode values.
/// </summary>
public enum ErrorCode
{
    Success = 0,

    /// <summary>
    /// 没有操作权限 (no paid subscription)
    /// </summary>
    UserPermissionErr = 1,

    /// <summary>
    /// 未登录
    /// </summary>
    UserNotLoginErr = 2,

    /// <summary>
    /// 账号在另外地方登录
    /// </summary>
    UserNotLoginOtherErr = 3
}
