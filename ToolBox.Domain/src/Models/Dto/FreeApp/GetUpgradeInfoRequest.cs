using Newtonsoft.Json;
using System.Net;
using System.Text;

namespace ToolBox.Domain.Models.Dto.FreeApp;

/// <summary>
/// 查询升级信息：POST {domain}/api/upgrade/getupgradeinfo with this object's properties as a JSON
/// body; the reply is GetUpgradeInfoResponse as JSON.
/// </summary>
public class GetUpgradeInfoRequest
{
    private const string Route = "/api/upgrade/getupgradeinfo";

    private readonly string _domain;

    public GetUpgradeInfoRequest(string domain)
    {
        _domain = domain;
    }

    public string CurVersion { get; set; }

    public string ProductCode { get; set; }

    public string Mac { get; set; }

    /// <summary>
    /// Base64 of the UTF-8 path of the running program.
    /// </summary>
    public string StartupPath { get; set; }

    public string NeedReturnFiles { get; set; }

    public string Format { get; set; }

    /// <summary>
    /// The reply, or default(T) when there is no domain or the request fails.
    /// </summary>
    public T GetResponse<T>()
    {
        if (string.IsNullOrEmpty(_domain))
        {
            return default;
        }
        try
        {
            var request = (HttpWebRequest)WebRequest.Create(_domain.TrimEnd('/') + Route);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = 10000;
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
        catch (Exception)
        {
            return default;
        }
    }
}
