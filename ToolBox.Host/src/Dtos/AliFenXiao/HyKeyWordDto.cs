namespace ToolBox.Host.Dtos.AliFenXiao;

/// <summary>
/// 关键词（或店铺）列表的一行：status 0 等待，1 采集中，2 完成；currentCount/totalCount 为已采集/要采集的页数。
/// </summary>
public class HyKeyWordDto
{
    public int id { get; set; }

    public int status { get; set; }

    public int currentCount { get; set; }

    public int totalCount { get; set; }

    public string name { get; set; }

    public string statusName { get; set; }
}
