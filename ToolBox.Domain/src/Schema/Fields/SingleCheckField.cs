using ToolBox.Domain.Schema.Enums;
using ToolBox.Domain.Schema.Options;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 单选字段
/// </summary>
public class SingleCheckField : Field
{
    private readonly List<Option> _options = new List<Option>();

    public SingleCheckField() : base(FieldTypeEnum.SingleCheckField)
    {
    }

    public List<Option> GetOptions()
    {
        return _options;
    }
}
