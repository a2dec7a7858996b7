/*
 * Row type for one attribute of a converted product, tied to it by ToItemId. Its columns match
 * from_property apart from that link, with IsSell stored as an int.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 转换后的商品属性; columns as in UpgradeDbSql.
/// </summary>
public class to_property
{
    public int Id { get; set; }

    public int ToItemId { get; set; }

    public int SysId { get; set; }

    public string PropertyKey { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }

    public int IsSell { get; set; }

    public string Remark { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }

    public string Url { get; set; }
}
