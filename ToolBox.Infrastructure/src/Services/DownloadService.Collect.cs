/*
 * Turns scraped Taobao item data into stored collection rows and records each download task's
 * outcome. TaobaoDownloadItemTran reads the raw response (region, video, price, stock, attributes,
 * SKU property paths and description) into a GetTaoBaoGoodsDto, then passes it with the child
 * task's key, URL, type and SysId to DownloadItem. DownloadItem saves the main from_item row
 * first, because its generated Id is the foreign key for every other row. It then builds property,
 * picture, content and SKU rows. The child task is marked Success only when the returned DTO holds
 * a saved item with a positive Id.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ToolBox.Common;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;

namespace ToolBox.Infrastructure.Services
{
    public partial class DownloadService
    {

        #region Tran
        /// <summary>
        /// Returns a DTO whose FromItem is set only on full success. An empty itemKey, a null
        /// productData or any exception leaves FromItem null, which the caller treats as failure.
        /// Rows saved before an exception stay in the database.
        /// </summary>
        public async Task<DownloadItemDto> DownloadItem(string itemKey, string itemUrl, int type, GetTaoBaoGoodsDto productData, int sysId)
        {
            DownloadItemDto dtoResult = new DownloadItemDto();

            try
            {
                if (productData != null)
                {
                    string price = "0";


                    // Anchored pattern with an optional minus sign, digits and an optional
                    // fraction. "12.50" is kept as is; a range such as "12.50-20" fails the match
                    // and the price stays "0".
                    Regex r = new Regex(@"^\-?\d+(\.\d+)?$");

                    var match = r.Match(productData.price ?? "");
                    if (match.Success)
                    {
                        price = match.Value;

                    }
                    // Checked after the price parse but before any insert, so an empty key writes
                    // nothing.
                    if (string.IsNullOrEmpty(itemKey)) return dtoResult;


                    //添加主表
                    from_item fromItem = new from_item
                    {
                        SortKey = productData.categoryId,
                        SortName = productData.categoryName,
                        CreateTime = DateTime.Now,
                        ModifyTime = DateTime.Now,
                        FromItemPrice = string.IsNullOrEmpty(price) ? 0 : Convert.ToDecimal(price),
                        ItemKey = itemKey,
                        ItemUrl = itemUrl,
                        videoUrl = productData.MainVedio,
                        Title = productData.title,
                        SysId = sysId,
                        Province = productData.provinceName,
                        CityName = productData.cityName,
                        Num = productData.num
                    };

                    // Saved on its own right away so that newFromItem.Id is available for the
                    // child rows built below.
                    var newFromItem = _fromItemRepository.InsertAndSaveToDb(fromItem);



                    // Video downloads need only the main row with its video URL, so attributes,
                    // pictures, content and SKUs are skipped.
                    if (type == (int)ItemDownloadType.Video)
                    {
                        dtoResult.FromItem = newFromItem;
                        return dtoResult;

                    }


                    //添加属性
                    List<from_property> fromPropertys = new List<from_property>();

                    if (productData.attributes != null)
                    {
                        foreach (var attribute in productData.attributes)
                        {
                            from_property fromProperty = new from_property();
                            fromProperty.Name = attribute.Key;
                            fromProperty.Value = attribute.Value;
                            fromProperty.FromItemId = newFromItem.Id;
                            fromProperty.CreateTime = DateTime.Now;
                            fromProperty.ModifyTime = DateTime.Now;
                            fromPropertys.Add(fromProperty);
                        }
                        // The DTO holds a reference to this list, so spec properties added in the
                        // SKU loop below also appear in FromPropertys.
                        dtoResult.FromPropertys = fromPropertys;
                    }



                    //添加商品图
                    List<from_pics> pics = new List<from_pics>();
                    // A null image list gives an empty loop, so FromPics is then an empty list
                    // rather than null.
                    foreach (var pic in productData.images ?? new List<string>())
                    {
                        from_pics fromPics = new from_pics();
                        fromPics.FromItemId = newFromItem.Id;
                        // IndexOf gives the first position of that URL, so images [a, b] get
                        // PicIndex 0 and 1.
                        fromPics.PicIndex = productData.images.IndexOf(pic);
                        fromPics.CreateTime = DateTime.Now;
                        fromPics.ModifyTime = DateTime.Now;
                        fromPics.Url = pic;
                        pics.Add(fromPics);
                    }
                    dtoResult.FromPics = pics;

                    //添加详情图
                    if (!string.IsNullOrEmpty(productData.desc))
                    {
                        from_content fromContent = new from_content();
                        fromContent.PcDesc = productData.desc;
                        fromContent.FromItemId = newFromItem.Id;
                        fromContent.CreateTime = DateTime.Now;
                        fromContent.ModifyTime = DateTime.Now;

                        // Content is saved one row at a time here, while properties, SKUs and
                        // pictures are batch inserted at the end.
                        _fromContentRepository.InsertAndSaveToDb(fromContent);
                    }
                    // Set even when desc is null or empty, in which case no content row exists.
                    dtoResult.Decs = productData.desc;

                    //添加SKU及规格
                    List<from_sku> skuList = new List<from_sku>();
                    if (productData.skus != null)
                    {
                        foreach (var sku in productData.skus)
                        {
                            from_sku fromSku = new from_sku();
                            fromSku.SkuId = sku.skuId;
                            // A quantity that cannot be converted throws, lands in the catch below
                            // and leaves FromItem null.
                            fromSku.Num = Convert.ToInt32(sku.quantity);
                            fromSku.CreateTime = DateTime.Now;
                            fromSku.ModifyTime = DateTime.Now;
                            fromSku.FromItemId = newFromItem.Id;
                            fromSku.Price = Convert.ToDecimal(sku.price);
                            // SKUs without specs keep SkuInfo and SkuInfoShort null, since nothing
                            // is appended and no Trim runs.
                            if (sku.specs != null && sku.specs.Count() > 0)
                            {
                                foreach (var spec in sku.specs)
                                {
                                    //若FromPropertys 中没有相同 key/value 则保存
                                    if (fromPropertys.FirstOrDefault(x => x.Name == spec.spec_key && x.Value == spec.spec_value) == null)
                                    {
                                        fromPropertys.Add(new from_property
                                        {
                                            FromItemId = newFromItem.Id,
                                            Name = spec.spec_key,
                                            Value = spec.spec_value,
                                            IsSell = (int)IsSellStatus.IsSell,
                                            CreateTime = DateTime.Now,
                                            ModifyTime = DateTime.Now,
                                            Url = spec.image
                                        });
                                    }

                                    //拼接 SKUInfo
                                    fromSku.SkuInfo += spec.spec_key + ":" + spec.spec_value + "|"; //颜色:字体灰色|网络平台:国行|4G版本:16G|版本类型:官方标配
                                    // Concatenation onto a null string starts from empty. For
                                    // specs color:red and size:M, SkuInfo becomes
                                    // "color:red|size:M|" and SkuInfoShort becomes "red,M," before
                                    // the trims below.
                                    fromSku.SkuInfoShort += spec.spec_value + ",";
                                }

                                // Strips the trailing separator, giving "color:red|size:M" and
                                // "red,M".
                                fromSku.SkuInfo = fromSku.SkuInfo.Trim('|');
                                fromSku.SkuInfoShort = fromSku.SkuInfoShort.Trim(',');

                            }
                            skuList.Add(fromSku);
                        }
                        dtoResult.FromSkus = skuList;
                    }

                    //set值
                    await BatchInsertFromProperty(fromPropertys);
                    // The batches run after every list is complete, because the property list
                    // keeps growing inside the SKU loop.
                    await BatchInsertFromSku(skuList);
                    await BatchInsertFromPics(pics);

                    // FromItem is set after the batch inserts, so a failure in them leaves it null
                    // and the caller marks the task failed.
                    dtoResult.FromItem = newFromItem;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the DTO is still returned, with FromItem null.
                _logger.LogError(ex, "下载商品错误");
            }

            return dtoResult;
        }

        /// <summary>
        /// Always writes a Success or Fail status back to the child task and never throws to the
        /// caller, since every exception is caught and recorded as FailReason.
        /// </summary>
        public async Task TaobaoDownloadItemTran(TranTaobaoResponseContentDto dto, item_taskchild childTask)
        {
            try
            {
                GetTaoBaoGoodsDto productData = new GetTaoBaoGoodsDto();
                productData.images = dto.data.item.images;
                productData.title = dto.data.item.title;
                productData.itemId = dto.data.item.itemId;



                //地区处理
                if (dto.data.pcTrade != null && dto.data.pcTrade.pcBuyParams != null && !string.IsNullOrEmpty(dto.data.pcTrade.pcBuyParams.region))
                {
                    var regionParam = dto.data.pcTrade.pcBuyParams.region;

                    // Picks the first dictionary value contained in the region text. The city is
                    // what remains after removing it: with a province value "A", a region "AB"
                    // gives province "A" and city "B". Without a match, both fields stay unset.
                    var privinceName = Utils.provinceDic.FirstOrDefault(x => regionParam.Contains(x.Value)).Value;
                    if (!string.IsNullOrEmpty(privinceName))
                    {
                        productData.provinceName = privinceName;
                        productData.cityName = regionParam.Replace(privinceName, "");
                    }

                }

                // Video tasks without a video fail here, and this path stores its reason through
                // UpdateTaskChild rather than TaskChildUpdateNoTracking.
                if (childTask.Type == (int)ItemDownloadType.Video)
                {
                    if (dto.data.item.videos == null || dto.data.item.videos.Count == 0)
                    {
                        childTask.Status = (int)ProjectStatus.Fail;
                        childTask.FailReason = "该商品没有视频 或 获取视频地址失败";
                        _taskService.UpdateTaskChild(childTask);
                        return;
                    }
                }

                // For non-video tasks a missing video is allowed, and MainVedio is simply null.
                productData.MainVedio = dto.data.item?.videos?.FirstOrDefault()?.url;
                if (dto.data.componentsVO != null && dto.data.componentsVO.priceVO != null && dto.data.componentsVO.priceVO.price != null)
                {
                    productData.price = dto.data.componentsVO.priceVO.price.priceText;
                }


                if (dto.data.skuCore != null && dto.data.skuCore.sku2info != null)
                {
                    // Total stock is read from the sku2info entry keyed "0", or 0 when that entry
                    // or its quantity is missing.
                    productData.num = (int)(dto.data.skuCore.sku2info.FirstOrDefault(x => x.Key == "0").Value?.quantity ?? 0);
                }

                productData.attributes = new Dictionary<string, string>();

                //获取属性
                if (dto.data.componentsVO?.extensionInfoVO != null && dto.data.componentsVO.extensionInfoVO.infos != null)
                {
                    foreach (var info in dto.data.componentsVO.extensionInfoVO.infos)
                    {
                        // The first info with a given title wins; its value is the first text of
                        // its first item.
                        if (!productData.attributes.ContainsKey(info.title))
                            productData.attributes.Add(info.title, info.items[0].text[0]);
                    }
                }

                productData.specs = new List<Specs>();
                productData.skus = new List<TaoteSku>();
                //获取规格
                if (dto.data.skuBase != null && dto.data.skuBase.props != null && dto.data.skuBase.skus != null)
                {
                    foreach (var prop in dto.data.skuBase.props)
                    {
                        productData.specs.Add(new Specs { name = prop.name, values = prop.values.Select(s => s.name).ToList() });
                    }


                    var sku2InfoMap = dto.data.skuCore?.sku2info;
                    foreach (var item in dto.data.skuBase.skus)
                    {
                        //处理 SKU

                        string price = "0";
                        // The price is looked up by skuId in sku2info and defaults to "0" when no
                        // entry exists, which then converts to 0 in DownloadItem.
                        var sku2InfoItem = sku2InfoMap?.FirstOrDefault(x => x.Key == item.skuId).Value;
                        if (sku2InfoItem != null)
                            price = sku2InfoItem.price;

                        TaoteSku taoteSku = new TaoteSku();
                        taoteSku.skuId = item.skuId;
                        taoteSku.price = price;
                        taoteSku.specs = new List<TaoteSpecs>();
                        // A propPath such as "p1:v1;p2:v2" is resolved pair by pair into property
                        // and value names. Pairs whose pid or vid is not found in skuBase.props
                        // are skipped.
                        var props = item.propPath.Split(';');
                        foreach (var prop in props)
                        {
                            var spec = prop.Split(':');
                            var currentProp = dto.data.skuBase.props.FirstOrDefault(x => x.pid == spec[0]);
                            if (currentProp != null)
                            {
                                var currentSpec = currentProp.values.FirstOrDefault(x => x.vid == spec[1]);
                                if (currentSpec != null)
                                    taoteSku.specs.Add(new TaoteSpecs { spec_key = currentProp.name, spec_value = currentSpec.name, image = currentSpec.image });
                            }
                        }
                        productData.skus.Add(taoteSku);
                    }
                }

                if (!string.IsNullOrEmpty(dto.data.item.TDesc))
                {
                    productData.desc = dto.data.item.TDesc;
                }

                // The child task's own key, URL, type and SysId decide what DownloadItem stores
                // and whether it stops after the main row.
                var result = await this.DownloadItem(childTask.ItemKey, childTask.ItemUrl, childTask.Type, productData, childTask.SysId);
                // A saved item must have a database Id; an Id of 0 or below counts as failure.
                if (result.FromItem != null
                    && result.FromItem.Id > 0
                    )
                {
                    childTask.FromItemId = result.FromItem.Id;
                    childTask.Status = (int)ProjectStatus.Success;
                }
                else
                {
                    childTask.Status = (int)ProjectStatus.Fail;
                }


                //更新子任务
                _taskService.TaskChildUpdateNoTracking(childTask);
            }
            catch (Exception ex)
            {
                // The task is failed with the exception message so the cause is kept on the task
                // row.
                _logger.LogError(ex, "下载转换商品报错 >> TaobaoDownloadItemTran");
                childTask.Status = (int)ProjectStatus.Fail;
                childTask.FailReason = ex.Message;
                //更新子任务
                _taskService.TaskChildUpdateNoTracking(childTask);
            }

            await Task.CompletedTask;

        }



        #endregion
    }
}
