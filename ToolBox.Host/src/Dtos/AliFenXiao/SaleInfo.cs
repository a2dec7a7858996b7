/*
 * Describes an offer's sale terms: unit, sales count, quote and sale types, minimum order quantity
 * and unit lists.
 */
namespace ToolBox.Host.Dtos.AliFenXiao;

public class SaleInfo
{
    public bool supportOnlineTrade { get; set; }

    public string unit { get; set; }

    public int saleNum { get; set; }

    public List<string> unitArr { get; set; } = new List<string>();

    /// <summary>
    /// Unlike unitArr this is a public field, not a property; both lists start empty rather than
    /// null.
    /// </summary>
    public List<string> saleUnitArr = new List<string>();

    public int quoteType { get; set; }

    public int saleType { get; set; }

    public bool mixWholeSale { get; set; }

    public int minOrderQuantity { get; set; }

    public bool pictureAuth { get; set; }
}
