namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 匹配到的类目
/// </summary>
public class SortDataDto
{
    public string SortKey { get; set; }

    public string SortName { get; set; }

    public string SortPath { get; set; }
}
