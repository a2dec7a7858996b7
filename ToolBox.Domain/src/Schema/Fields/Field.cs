using ToolBox.Domain.Schema.Enums;
using ToolBox.Domain.Schema.Rules;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 类目属性字段
/// </summary>
public abstract class Field
{
    private readonly List<Rule> _rules = new List<Rule>();

    protected Field(FieldTypeEnum type)
    {
        Type = type;
    }

    public string Id { get; set; }

    public string Name { get; set; }

    public FieldTypeEnum Type { get; }

    public List<Rule> GetRules()
    {
        return _rules;
    }
}
