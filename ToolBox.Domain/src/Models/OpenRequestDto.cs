namespace ToolBox.Domain.Models;

/// <summary>
/// 开放接口请求：the data is Base64 JSON, signed with the app secret together with key and time.
/// </summary>
public class OpenRequestDto<TAppKey, TTime, TData, TSign>
{
    public OpenRequestDto(TAppKey appKey, TTime time, TData data, TSign sign)
    {
        AppKey = appKey;
        Time = time;
        Data = data;
        Sign = sign;
    }

    public TAppKey AppKey { get; set; }

    public TTime Time { get; set; }

    public TData Data { get; set; }

    public TSign Sign { get; set; }
}
