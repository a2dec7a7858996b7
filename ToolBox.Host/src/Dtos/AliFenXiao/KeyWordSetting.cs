/*
 * Holds keyword search settings that XmlSerializer maps to a root element named KeyWordSetting. A
 * new instance starts with wide upper bounds on price and sales count instead of zero.
 */
using System.Xml.Serialization;

namespace ToolBox.Host.Dtos.AliFenXiao;

[XmlRoot(ElementName = "KeyWordSetting")]
public class KeyWordSetting
{
    public int page { set; get; }

    public decimal priceMin { set; get; }

    /// <summary>
    /// Defaults to 9999 while priceMin defaults to 0, so a new instance covers prices from 0 to
    /// 9999.
    /// </summary>
    public decimal priceMax { set; get; } = 9999;

    public int time { set; get; }

    public int saleNumMin { set; get; }

    /// <summary>
    /// Defaults to 99999, pairing with saleNumMin at 0 for a 0 to 99999 range.
    /// </summary>
    public int saleNumax { set; get; } = 99999;

    public int sortType { set; get; } = 0;

    public object batchNum { set; get; }

    public bool dfby { set; get; }

    public int saveType { set; get; }

    public bool yfx { set; get; }

    public bool ssbxhship { set; get; }

    public bool txt { set; get; }

    public bool csv { set; get; }

    public bool baohuan { set; get; }

    public bool show { set; get; }

    public string keyWord { set; get; }

    public string pageId { set; get; }
}
