namespace ToolBox.Domain.Schema.Enums;

/// <summary>
/// 字段类型；the type attribute of a field element: input, singleCheck, multiCheck, complex,
/// multiComplex.
/// </summary>
public enum FieldTypeEnum
{
    InputField,
    SingleCheckField,
    MultiCheckField,
    ComplexField,
    MultiComplexField
}
