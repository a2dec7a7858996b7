namespace ToolBox.Domain.Schema.Rules;

/// <summary>
/// 字段规则, e.g. requiredRule = "true".
/// </summary>
public class Rule
{
    public string Name { get; set; }

    public string Value { get; set; }
}
