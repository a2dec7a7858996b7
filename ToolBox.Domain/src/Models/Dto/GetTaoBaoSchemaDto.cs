namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 类目属性接口返回：Data is the schema XML, Msg the reason when there is none.
/// </summary>
public class GetTaoBaoSchemaDto
{
    public string Data { get; set; }

    public string Msg { get; set; }
}
