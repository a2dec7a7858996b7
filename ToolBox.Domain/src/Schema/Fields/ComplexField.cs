using ToolBox.Domain.Schema.Enums;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 复合字段：a group of fields.
/// </summary>
public class ComplexField : Field
{
    private readonly List<Field> _fields = new List<Field>();

    public ComplexField() : base(FieldTypeEnum.ComplexField)
    {
    }

    public List<Field> GetFieldList()
    {
        return _fields;
    }
}
