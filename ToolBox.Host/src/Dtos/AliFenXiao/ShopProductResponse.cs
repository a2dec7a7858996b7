/*
 * Models a product search response as nested classes: ShopProductResponse wraps call metadata and
 * a data object whose content holds the offer list, a paginator and counts. Each OfferListItem
 * carries prices, sale quantities, images and shipping time. Most numbers here are typed as
 * strings, including every paginator field, so callers must parse them; only price, discountPrice,
 * totalCount and hasPage are numeric.
 */
namespace ToolBox.Host.Dtos.AliFenXiao
{
    public class ShopProductResponse
    {
        public string api { get; set; }

        public string v { get; set; }

        public string traceId { get; set; }

        public List<string> ret { get; set; }

        public AliProductContentData data { get; set; }
    }

    public class AliPaginator
    {
        public string beginIndex { get; set; }

        public string endIndex { get; set; }

        public string firstPage { get; set; }

        public string items { get; set; }

        public string itemsPerPage { get; set; }

        public string lastPage { get; set; }

        public string length { get; set; }

        public string nextPage { get; set; }

        public string page { get; set; }

        /// <summary>
        /// Page counts and indexes are strings here, while AliProductContent.totalCount is an int.
        /// </summary>
        public string pages { get; set; }
    }

    public class AliProductContentData
    {
        public AliProductContent content { get; set; }

    }
    public class AliProductContent
    {
        public List<OfferListItem> offerList { get; set; }

        public string offerCount { get; set; }//offerList的总数量

        public AliPaginator paginator { get; set; }

        /// <summary>
        /// Numeric, unlike offerCount above, which is a string.
        /// </summary>
        public int totalCount { get; set; }

        /// <summary>
        /// Typed as int rather than bool.
        /// </summary>
        public int hasPage { get; set; }

    }

    public class OfferListItem
    {
        public AgentInfo agentInfo { get; set; }

        public string bookedCount { get; set; }

        public string brief { get; set; }

        public string categoryId1 { get; set; }

        public string consignPrice { get; set; }

        /// <summary>
        /// 一件代发价格
        /// </summary>
        public double discountPrice { get; set; }

        public string id { get; set; }

        public string mainVideoId { get; set; }

        public string memberId { get; set; }

        public string ninetySaleQuantity { get; set; }

        /// <summary>
        /// Stored as double, while KeyWordSetting's price bounds are decimal, so comparisons
        /// between them need a conversion.
        /// </summary>
        public double price { get; set; }

        public string quantity { get; set; }

        public string quantityBegin { get; set; }

        public string retailProfitRate { get; set; }

        public string saleQuantity { get; set; }

        public string subject { get; set; }

        public string unit { get; set; }

        public string vagueSaleQuantity { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null when the data omits it, unlike SaleInfo's lists.
        /// </summary>
        public List<OfferImages> offerImages { get; set; }

    }

public class OfferImages
    {

        public string imageURI { get; set; }

        public string searchImageURI { get; set; }

        public string summImageURI { get; set; }
    }

    public class AgentInfo
    {
        public string fahuoTime { get; set; }
    }
}
