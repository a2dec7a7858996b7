using ToolBox.Domain.Schema.Enums;
using ToolBox.Domain.Schema.Options;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 多选字段
/// </summary>
public class MultiCheckField : Field
{
    private readonly List<Option> _options = new List<Option>();

    public MultiCheckField() : base(FieldTypeEnum.MultiCheckField)
    {
    }

    public List<Option> GetOptions()
    {
        return _options;
    }
}
