using ToolBox.Domain.Schema.Enums;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 多值复合字段：a group of fields that may be given several times.
/// </summary>
public class MultiComplexField : Field
{
    private readonly List<Field> _fields = new List<Field>();

    public MultiComplexField() : base(FieldTypeEnum.MultiComplexField)
    {
    }

    public List<Field> GetFieldList()
    {
        return _fields;
    }
}
