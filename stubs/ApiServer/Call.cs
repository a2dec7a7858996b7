// Stand-in server (outside servers of the program): one request and its answer.
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer;

/// <summary>ErrorCode values of the Result replies (the order of the program's ErrorCode enum).</summary>
public static class ErrorCodes
{
    public const int Success = 0;
    public const int UserPermissionErr = 1;
    public const int UserNotLoginErr = 2;
    public const int UserNotLoginOtherErr = 3;
    public const int Failed = -1;
}

public sealed class Call
{
    private string _body;
    private JObject _json;

    public Call(HttpListenerContext context, Store store)
    {
        Request = context.Request;
        Response = context.Response;
        Store = store;
    }

    public HttpListenerRequest Request { get; }
    public HttpListenerResponse Response { get; }
    public Store Store { get; }
    public string Method => Request.HttpMethod;
    public string Path => Uri.UnescapeDataString(Request.Url.AbsolutePath);

    /// <summary>http://host:port as the caller named it, so links in answers lead back here.</summary>
    public string BaseUrl => "http://" + Request.Url.Authority;

    public string Query(string name) => Request.QueryString[name];
    public string Header(string name) => Request.Headers[name];

    public string Body
    {
        get
        {
            if (_body == null)
            {
                using var reader = new StreamReader(Request.InputStream, Encoding.UTF8);
                _body = reader.ReadToEnd();
            }
            return _body;
        }
    }

    /// <summary>The JSON body (empty when there is none).</summary>
    public JObject Json => _json ??= Body.TrimStart().StartsWith("{") ? JObject.Parse(Body) : new JObject();

    /// <summary>A body field, its name compared without case; null when absent.</summary>
    public string Str(string name) => Field(Json, name);

    public int Int(string name) => int.TryParse(Str(name), out var value) ? value : 0;

    public static string Field(JObject json, string name)
    {
        var token = json.GetValue(name, StringComparison.OrdinalIgnoreCase);
        return token == null || token.Type == JTokenType.Null ? null : token.ToString();
    }

    public void Text(string text, string contentType = "text/plain; charset=utf-8", int status = 200)
    {
        var bytes = Encoding.UTF8.GetBytes(text ?? "");
        Response.StatusCode = status;
        Response.ContentType = contentType;
        Response.ContentLength64 = bytes.Length;
        Response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    public void Reply(object value) => Text(JsonConvert.SerializeObject(value), "application/json; charset=utf-8");

    /// <summary>Result&lt;T&gt; {Success, ErrorCode, ErrorMessage, Data}.</summary>
    public void Ok(object data = null) => Reply(new { Success = true, ErrorCode = ErrorCodes.Success, ErrorMessage = "", Data = data });

    /// <summary>A refused Result; no Data, so a Result&lt;int&gt; reader keeps its default.</summary>
    public void Fail(string message, int code = ErrorCodes.Failed) => Reply(new { Success = false, ErrorCode = code, ErrorMessage = message });

    public void SendFile(string path)
    {
        if (!File.Exists(path))
        {
            Text("not found: " + Path, status: 404);
            return;
        }
        Response.ContentType = MimeType(path);
        using var file = File.OpenRead(path);
        Response.ContentLength64 = file.Length;
        file.CopyTo(Response.OutputStream);
    }

    /// <summary>
    /// The account whose Token header this is. Otherwise answers "not signed in" (or "signed in
    /// elsewhere" for an account's earlier token) and returns null.
    /// </summary>
    public Account SignedIn()
    {
        var token = Header("Token");
        if (!string.IsNullOrEmpty(token))
        {
            var account = Store.State.Accounts.FirstOrDefault(a => a.Token == token);
            if (account != null)
            {
                return account;
            }
            // Tokens are "<account id>.<random>": one of an account that has signed in again since.
            var owner = token.Split('.')[0];
            if (Store.State.Accounts.Any(a => a.Id.ToString() == owner))
            {
                Fail("账号在另外地方登录，请重新登录", ErrorCodes.UserNotLoginOtherErr);
                return null;
            }
        }
        Fail("请登录", ErrorCodes.UserNotLoginErr);
        return null;
    }

    private static string MimeType(string path)
    {
        switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
        {
            case ".jpg": case ".jpeg": return "image/jpeg";
            case ".png": return "image/png";
            case ".gif": return "image/gif";
            case ".mp4": return "video/mp4";
            case ".xml": return "text/xml; charset=utf-8";
            case ".json": return "application/json; charset=utf-8";
            case ".txt": return "text/plain; charset=utf-8";
            case ".html": return "text/html; charset=utf-8";
            default: return "application/octet-stream";
        }
    }
}
