using ToolBox.Domain.Schema.Enums;

namespace ToolBox.Domain.Schema.Fields;

/// <summary>
/// 输入字段
/// </summary>
public class InputField : Field
{
    public InputField() : base(FieldTypeEnum.InputField)
    {
    }
}
