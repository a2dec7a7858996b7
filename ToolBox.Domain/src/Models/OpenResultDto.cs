namespace ToolBox.Domain.Models;

/// <summary>
/// 开放接口返回：Data is Base64 of UTF-8 JSON.
/// </summary>
public class OpenResultDto
{
    public string Data { get; set; }
}
