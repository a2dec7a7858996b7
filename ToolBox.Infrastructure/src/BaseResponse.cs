/*
 * Models a response with a success flag that starts as true, plus an error code and an error
 * message.
 */
using System.Text.Json.Serialization;

namespace ToolBox.Infrastructure;

public class BaseResponse
{
    private bool _success = true;
    public bool Success { get => _success; set => _success = value; }

    public int ErrorCode { get; set; }

    public string ErrorMessage { get; set; }
}
