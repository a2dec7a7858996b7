/*
 * Carries a link URL with an online key and a numeric system id.
 */
namespace ToolBox.Host.Dtos.AliFenXiao;

public class LinkDto
{
    public string onlinekey { get; set; }

    public string url { get; set; }

    public int sysId { get; set; }
}
