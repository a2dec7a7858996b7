namespace ToolBox.Domain.Schema.Options;

/// <summary>
/// 可选值：the name shown and the value stored.
/// </summary>
public class Option
{
    public string DisplayName { get; set; }

    public string Value { get; set; }
}
