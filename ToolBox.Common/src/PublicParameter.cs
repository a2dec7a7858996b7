/*
 * Holds, as public static strings, regular expressions that recognize product links of many
 * shopping sites and string.Format templates that rebuild item and order links. Each pattern
 * captures the product id in a group named itemCode, with taotetbPattern also capturing
 * TypeItemCode and KfzPattern also shopid, and the matching template takes that id in {0}.
 * Utils.MatchItem runs eight of these patterns in a fixed order. None of the fields is readonly,
 * so code anywhere can replace a pattern or template for the whole process.
 */
namespace ToolBox.Common
{
	public class PublicParameter
	{
		/// <summary>
		/// Several alternatives each define itemCode, which .NET permits; Groups["itemCode"]
		/// returns the capture of whichever alternative matched. In the first alternative the
		/// greedy .* backs off only to the last listed parameter, and \d* accepts zero digits, so a
		/// query of ?id=123&amp;item_id=x matches with an empty itemCode rather than 123.
		/// </summary>
		public static string taobaoPattern = "((http:)?//item\\.(\\w*\\.)?taobao\\.com/item|(http:)?//item\\.(\\w*\\.)?taobao\\.com/auction/item_detail|(http:)?//(\\w*\\.)*taobao\\.com/item?/item)\\.htm.*[?&](item_num_id|ItemId|item_id|default_item_id|id|mallstItemId)=(?<itemCode>\\d*)|(http:)?//miao\\.item\\.taobao\\.com/(?<itemCode>\\d+)\\.htm|(http:)?//h5\\.m\\.taobao\\.com/awp/core/detail\\.htm.*?[?&]id=(?<itemCode>\\d+)|(http:)?//(taiwan|tw|world).taobao.com/item/(?<itemCode>\\d+)\\.htm|(https:)?//item.taobao.com//item.htm?.*?&id=(?<itemCode>\\d+)";

		/// <summary>
		/// The first alternative behaves like taobaoPattern's and takes the last listed parameter.
		/// The alternative ending in a lazy id capture needs an &amp; after the id, but the first
		/// alternative already covers that host with the id anywhere in the query.
		/// </summary>
		public static string TmallPattern = "((http:)?//mdetail\\.tmall\\.com/venus/spu_detail|(http:)?//chaoshi\\.detail\\.tmall\\.com/item|(http:)?//spu\\.tmall\\.com/spu_detail|(http:)?//item\\.tmall\\.com/item|(http:)?//detail\\.tmall\\.com/venus/spu_detail|(http:)?//detail\\.tmall\\.com/item|(http:)?//(\\w*\\.)?tmall\\.com/detail/view_detail|(http:)?//detail\\.tmall\\.hk(/hk)?/item)\\.htm.*[?&](item_num_id|ItemId|item_id|default_item_id|id|mallstItemId)=(?<itemCode>\\d*)|(http:)?//(taiwan|tw|world)\\.(tmall)\\.com/item/(?<itemCode>\\d+)\\.htm|(https:)?//detail.tmall.hk/item.htm?[^&id]*?&id=(?<itemCode>.*?)&|(http:)?//detail\\.tmall\\.com/(item|enterprise)\\.htm.*?[?&]id=(?<itemCode>\\d+)|(https:)?//detail.tmall.com//item.htm?.*?&id=(?<itemCode>\\d+)|(https:)?//goods.gongxiao.tmall.com/.*?productId=(?<itemCode>\\d+)";

		/// <summary>
		/// Besides the hosts named in the other alternatives, the [\S]* alternative accepts any
		/// non-space text ending in .com or .cn followed by /offer/ and digits, so other sites with
		/// that path also match. A link built from alibabaItemUrl matches the offer alternative,
		/// since .htm is a prefix of .html.
		/// </summary>
		public static string alibabaPattern = "http[s]{0,1}://detail\\.china\\.alibaba\\.com/buyer/offerdetail/(?<itemCode>\\d+)|http[s]{0,1}://wholesale\\.china\\.alibaba\\.com/.*?offerId=(?<itemCode>\\d+)|http[s]{0,1}://detail\\.china\\.alibaba\\.com/page/offerdetail_(?<itemCode>\\d+).htm|http[s]{0,1}://detail\\.china\\.alibaba\\.com/offer/(?<itemCode>\\d+)\\.htm|http[s]{0,1}://[\\S]*((\\.com)|(\\.cn))/offer/(?<itemCode>\\d+)|http[s]{0,1}://detail\\.1688\\.com/buyer/offerdetail/(?<itemCode>\\d+)|http[s]{0,1}://wholesale\\.1688\\.com/.*?offerId=(?<itemCode>\\d+)|http[s]{0,1}://detail\\.1688\\.com/page/offerdetail_(?<itemCode>\\d+)\\.htm|http[s]{0,1}://detail\\.1688\\.com/offer/(?<itemCode>\\d+)\\.htm|http[s]{0,1}://(\\w*\\.)?(\\w*\\.)\\.1688\\.com/.*?offerId=(?<itemCode>\\d+)|http[s]{0,1}://([^\\.]*\\.)1688\\.com/detail/(?<itemCode>\\d+)\\.html|http[s]{0,1}://(\\w*\\.)?(\\w*\\.)?1688\\.com/.*?offerId=(?<itemCode>\\d+)";

		/// <summary>
		/// (?is) makes the match case-insensitive and lets . cross line breaks. Both host names in
		/// the group match, so links built from pddItemUrl and yangkeduoItemUrl give back their
		/// goods_id; [^&amp;]* takes the id up to the next &amp; or the end.
		/// </summary>
		public static string pddPattern = "(?is)http(s)?://.*?(yangkeduo|pinduoduo).com/goods([^.]*?).html\\?.*?goods_id=(?<itemCode>[^&]*)";
		/// <summary>
		/// \w* stops at the first non-word character, so a link built from jdItemUrl with 100 gives
		/// back 100, the id ending at the dot before html.
		/// </summary>
		public static string jdPattern = "((http|https):)?//(i-)?item.(jd|jkcsjd).(com|hk)/(?<itemCode>\\w*)";
		public static string youzanPattern = "((http|https):)?//.*?m.youzan.com/wscgoods/detail/(?<itemCode>\\w*)|((http|https):)?//detail.youzan.com/show/goods\\?alias=(?<itemCode>[\\w]+)";

		/// <summary>
		/// pifaPattern and yhPattern read gid and goodsId up to the next &amp;; pddPattern does not
		/// match these links, since it needs .html? after goods.
		/// </summary>
		public static string pifaPattern = "(?is)http(s)?://.*?pinduoduo.com/goods/detail/\\?.*?gid=(?<itemCode>[^&]*)";
		public static string yhPattern = "(?is)http(s)?://.*?pinduoduo.com/goods/goods-detail?.*?goodsId=(?<itemCode>[^&]*)";
		/// <summary>
		/// These patterns start with a bare dot instead of a scheme, so they need just one
		/// character of any kind before the host and match anywhere in the text; \w* ids stop at
		/// the first / or ?.
		/// </summary>
		public static string douyinPattern = "(?is).jinritemai.com/.*?(\\?|&)id=(?<itemCode>\\d+)";
		public static string kuaishouPattern = "(?is)http(s)?://app.kwaixiaodian.com/merchant/shop/detail\\?.*?id=(?<itemCode>\\d+)";
		public static string weidianPattern = "(?is).weidian.com/.*?(\\?|&)itemID=(?<itemCode>\\d+)";
		public static string soukuanPattern = "(?is).vvic.com/item/(?<itemCode>\\w*)";
		public static string moguPattern = "(?is).mogu.com/detail/(?<itemCode>\\w*)";
		public static string xhsPattern = "(?is).xiaohongshu.com/goods-detail/(?<itemCode>\\w*)";

		/// <summary>
		/// itemCode keeps both numbers and the hyphen, for example 12-34, which VipItemUrl puts
		/// back as detail-12-34.
		/// </summary>
		public static string VipPattern = "http[s]{0,1}://detail.vip.com/detail-(?<itemCode>\\d+-\\d+)\\.html";
		public static string yiqiwangPattern = "http[s]{0,1}://([^\\.]*\\.)17zwd\\.com/item/(?<itemCode>\\d+)";
		public static string qingchuangPattern = "http[s]{0,1}://([^\\.]*\\.)17qcc\\.com/item/(?<itemCode>\\d+)\\.html";
		public static string wsyPattern = "(?is).*.wsy.com/.*?(\\?|&)id=(?<itemCode>\\d+)";
		public static string ddwPattern = "(?is).product.dangdang.com/(?<itemCode>\\d+)\\.html";
		public static string AkCunGoodsPattern = "(?is).*/#/productDetail(\\?|&)activitySpuId=(?<itemCode>\\d+)";

		public static string AkCunActivityPattern = "(?is).*/activity/(?<itemCode>\\d+)";
		/// <summary>
		/// Any link matching taotetbPattern also matches taotePattern, so code needing the type
		/// value must try this one first; TypeItemCode fills {1} of taotetbItemUrl.
		/// </summary>
		public static string taotetbPattern = "(?is).market.m.taobao.com\\/[0-9A-Za-z/\\\\\\-]+.html?.*?id=(?<itemCode>\\d+)&type=(?<TypeItemCode>\\d+)";
		public static string taotePattern = "(?is).market.m.taobao.com\\/[0-9A-Za-z/\\\\\\-]+.html?.*?id=(?<itemCode>\\d+)";
		public static string eebuyonePattern = "http[s]{0,1}://([^\\.]*\\.)ebuyone\\.com/Product/GoodsInfo?.*?id=(?<itemCode>\\d+)";

		//URL Format
		public static string taobaoItemUrl = "https://item.taobao.com/item.htm?id={0}";

		/// <summary>
		/// Each item template takes the id in {0} through string.Format; formatting TmallItemUrl
		/// with 42 ends the link in id=42.
		/// </summary>
		public static string TmallItemUrl = "https://detail.tmall.com/item.htm?id={0}";
		public static string alibabaItemUrl = "https://detail.1688.com/offer/{0}.html";
		public static string pddItemUrl = "https://mobile.pinduoduo.com/goods.html?goods_id={0}";
		public static string yangkeduoItemUrl = "https://mobile.yangkeduo.com/goods.html?goods_id={0}";
		public static string youzanItemUrl = "https://a.m.youzan.com/wscgoods/detail/{0}";
		public static string AkCunItemUrl = "https://m.xiangdian.com/#/productDetail?activitySpuId={0}";
		public static string AkCunAtItemUrl = "https://xxxxx/activity/{0}";
		public static string VipItemUrl = "https://detail.vip.com/detail-{0}.html";
		public static string jdItemUrl = "https://item.jd.com/{0}.html";
		public static string pifaItemUrl = "https://pifa.pinduoduo.com/goods/detail/?gid={0}";
		public static string yhItemUrl = "https://youhui.pinduoduo.com/goods/goods-detail?goodsId={0}";
		public static string kuaishouItemUrl = "https://app.kwaixiaodian.com/merchant/shop/detail?id={0}";
		public static string douyinItemUrl = "https://haohuo.jinritemai.com/views/product/detail?id={0}";
		public static string weidianItemUrl = "https://weidian.com/item.html?itemID={0}";
		public static string xhsItemUrl = "https://www.xiaohongshu.com/goods-detail/{0}";
		public static string yiqiwangItemUrl = "https://gz.17zwd.com/item/{0}";
		public static string wsyItemUrl = "https://www.wsy.com/item.htm?id={0}";
		public static string ddwItemUrl = "https://product.dangdang.com/{0}.html";
		public static string qingchuangItemUrl = "https://www.17qcc.com/item/{0}.html";
		public static string taotetbItemUrl = "https://market.m.taobao.com/app/ltao-fe/ltao-lite/productdetail.html?ft=t&id={0}&type={1}";
		public static string taoteItemUrl = "https://market.m.taobao.com/app/ltao-fe/ltao-lite/productdetail.html?ft=t&id={0}";
		public static string eebuyoneItemUrl = "https://www.ebuyone.com/Product/GoodsInfo?id={0}";
		public static string soukuanItemUrl = "https://www.vvic.com/item/{0}";
		public static string moguItemUrl = "https://shop.mogu.com/detail/{0}";


		//交易单地址
		public static string alibabaTradeUrl = "https://trade.1688.com/order/new_step_order_detail.htm?orderId={0}";

		/// <summary>
		/// Order-page templates take an order id in {0}; taoteTradeUrl is the same template as
		/// taobaoTradeUrl.
		/// </summary>
		public static string taobaoTradeUrl = "https://trade.taobao.com/trade/detail/trade_order_detail.htm?biz_order_id={0}";
		public static string pddTradeUrl = "https://mobile.yangkeduo.com/order.html?order_sn={0}";
		public static string taoteTradeUrl = "https://trade.taobao.com/trade/detail/trade_order_detail.htm?biz_order_id={0}";


		/// <summary>
		/// These use a lookbehind, which checks the host prefix without making it part of the
		/// match. For Sjxz, Xieku, Zjf, Fzb, Jf91 and WX591 the whole Match.Value therefore equals
		/// itemCode, while Go2, Shengyi, Biyao and Ycp also take .html into Value, so callers must
		/// read the itemCode group.
		/// </summary>
		public static string SjxzPattern = "(?<=571xz\\.com/#/item/)(?<itemCode>\\d+)";
		public static string Go2Pattern = "(?<=go2.cn/product/)(?<itemCode>\\w*)\\.html";
		public static string XiekuPattern = "(?<=cnxieku\\.com/xie/)(?<itemCode>\\d+)";
		public static string ShengyiPattern = "(?<=3e3e\\.cn/product/)(?<itemCode>\\w*)\\.html";
		public static string ZjfPattern = "(?<=detail\\.zhaojiafang\\.com/goods/)(?<itemCode>\\d+)";
		public static string FzbPattern = "(?<=detail\\.fangzhibao\\.com/goods/)(?<itemCode>\\d+)";
		public static string Jf91Pattern = "(?<=detail\\.91jf\\.com/goods/)(?<itemCode>\\w*)";
		public static string WX591Pattern = "(?<=www\\.591wx\\.com/items/detail/)(?<itemCode>\\d+)";
		public static string BiyaoPattern = "(?<=www\\.biyao\\.com/products/)(?<itemCode>\\d+-\\d+)\\.html";
		/// <summary>
		/// Captures shop number and item number separately; KfzUrl has one slot after the host, so
		/// rebuilding needs both joined with a slash into {0}.
		/// </summary>
		public static string KfzPattern = "book\\.kongfz\\.com/(?<shopid>\\d+)/(?<itemCode>\\d+)";
		public static string YcpPattern = "(?<=www\\.yunchepin\\.cn/product-)(?<itemCode>\\d+)\\.html";


		public static string SjxzUrl = "https://cs.571xz.com/#/item/{0}";
		public static string Go2Url = "https://www.go2.cn/product/{0}.html ";
		public static string XiekuUrl = "https://www.cnxieku.com/xie/{0}";
		public static string ShengyiUrl = "https://www.3e3e.cn/product/{0}.html";
		public static string ZjfUrl = "https://detail.zhaojiafang.com/goods/{0}";
		public static string FzbUrl = "https://detail.fangzhibao.com/goods/{0}";
		public static string Jf91Url = "https://detail.91jf.com/goods/{0}";
		public static string WX591Url = "http://www.591wx.com/items/detail/{0}";
		public static string BiyaoUrl = "https://www.biyao.com/products/{0}.html";
		public static string KfzUrl = "https://book.kongfz.com/{0}";
		public static string YcpUrl = "https://www.yunchepin.cn/product-{0}.html ";
	}
}
