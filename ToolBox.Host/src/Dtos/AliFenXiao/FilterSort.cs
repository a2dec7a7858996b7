namespace ToolBox.Host.Dtos.AliFenXiao;

/// <summary>
/// 类目黑名单树的一个节点
/// </summary>
public class FilterSort
{
    public string Keys { get; set; }

    public string Name { get; set; }

    public string Parentkey { get; set; }

    public bool Checked { get; set; }
}

/// <summary>
/// 导出/导入的类目黑名单：按一级、二级、其下各级分开的类目键
/// </summary>
public class FilterSortExport
{
    public List<string> Top { get; set; }

    public List<string> Root { get; set; }

    public List<string> Child { get; set; }
}
