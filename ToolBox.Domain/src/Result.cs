namespace ToolBox.Domain;

/// <summary>
/// Reply of the account service: {Success, ErrorCode, ErrorMessage, Data}.
/// </summary>
public class Result<T>
{
    public bool Success { get; set; }

    public int ErrorCode { get; set; }

    public string ErrorMessage { get; set; }

    public T Data { get; set; }
}
