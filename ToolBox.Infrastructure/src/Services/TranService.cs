/*
 * Maps a downloaded source product onto a target platform's category and property schema. TranSort
 * picks a target category in one of two ways: MatchSort scores the characters of the title against
 * a local spreadsheet, or a signed HTTP call goes to a category-mapping service. TranProduct then
 * loads the source item and saves a new to_item carrying that category. It builds to_property rows
 * by walking the schema's "catProp" and "saleProp" complex fields, matching source properties by
 * name and by option display text, and passes them to BatchSaveToProperty. The remaining public
 * methods pass predicates or entities straight to the sort_schema, to_item and to_property
 * repositories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Common.Model;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Schema.Enums;
using ToolBox.Domain.Schema.Fields;
using ToolBox.Domain.Schema.Options;
using ToolBox.Domain.Schema.Rules;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;
using MiniExcelLibs;
using Microsoft.Extensions.Logging;

namespace ToolBox.Infrastructure.Services
{
    /// <summary>
    /// 转换服务
    /// </summary>
    public class TranService : ITranService, IDomainService
    {
        /// <summary>
        /// Repositories for stored category schemas, converted items and converted properties; the
        /// download service supplies the source item and the source properties that TranProduct
        /// reads.
        /// </summary>
        private ToolBox.Infrastructure.Repositories.IRepository<sort_schema> _sortSchemaRepository;
        private ToolBox.Common.HttpClientHelper _httpClientHelper;
        private ToolBox.Infrastructure.Repositories.IRepository<to_item> _repositoryToITem;
        private ToolBox.Infrastructure.Repositories.IRepository<to_property> _repositoryToPropperty;
        private ToolBox.Domain.Services.IDownloadService _downloadService;
        private Microsoft.Extensions.Logging.ILogger<TranService> _logger;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sortSchemaRepository"></param>
        /// <param name="httpClientHelper"></param>
        /// <param name="repositoryToItem"></param>
        /// <param name="repositoryToPropperty"></param>
        /// <param name="downloadService"></param>
        /// <param name="logger"></param>
        public TranService(IRepository<sort_schema> sortSchemaRepository, HttpClientHelper httpClientHelper, IRepository<to_item> repositoryToItem, IRepository<to_property> repositoryToPropperty, IDownloadService downloadService,ILogger<TranService> logger)
        {
            _sortSchemaRepository = sortSchemaRepository;
            _httpClientHelper = httpClientHelper;
            _repositoryToITem = repositoryToItem;
            _repositoryToPropperty = repositoryToPropperty;
            _downloadService = downloadService;
            _logger = logger;
        }

        /// <summary>
        /// 获取类目
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public Task<sort_schema?> SchemaFirstOrDefaultAsync(System.Linq.Expressions.Expression<Func<sort_schema, bool>> predicate)
        {
            // Returns the first stored schema matching the predicate, or null when none matches,
            // as the nullable return type allows.
            return _sortSchemaRepository.FirstOrDefaultAsync(predicate);
        }

        /// <summary>
        /// 保存类目
        /// </summary>
        /// <param name="sortSchema"></param>
        /// <returns></returns>
        public async Task<sort_schema> SavePropSchemaAsync(sort_schema sortSchema)
        {
            // Inserts and saves in a single repository call and returns the entity the repository
            // hands back.
            return await _sortSchemaRepository.InsertAndSaveToDbAsync(sortSchema);
        }

        /// <summary>
        /// 获取转换后的商品
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<to_item?> GetToItem(System.Linq.Expressions.Expression<Func<to_item, bool>> predicate)
        {
            // Returns null when no converted item matches, per the nullable return type.
            return await _repositoryToITem.FirstOrDefaultAsync(predicate);
        }

        /// <summary>
        /// 获取转换后的属性列表
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<List<to_property>> GetToPropertyList(System.Linq.Expressions.Expression<Func<to_property, bool>> predicate)
        {
            // Returns every stored to_property row matching the predicate as a list.
            return await _repositoryToPropperty.GetAllListAsync(predicate);
        }

        /// <summary>
        /// 转换类目
        /// </summary>
        /// <param name="fromItem"></param>
        /// <returns></returns>
        public async Task<ToolBox.Domain.Models.Dto.SortDataDto> TranSort(from_item fromItem)
        {
            // This DTO is returned on every path; any field a path does not fill keeps its
            // default, so an unfilled result means no category was found.
            ToolBox.Domain.Models.Dto.SortDataDto sortDataDto = new ToolBox.Domain.Models.Dto.SortDataDto();
            // Three routes: with no source category key, the local spreadsheet is tried first; a
            // key with SysId 2 or 3 is passed through unchanged; anything else goes to the remote
            // mapping service, including an empty key with no spreadsheet match.
            if(string.IsNullOrEmpty(fromItem.SortKey))
            {
                var sortExcel = MatchSort(fromItem.Title);
                if (sortExcel != null)
                {
                    // The spreadsheet route fills key and name only; SortPath stays unset.
                    sortDataDto.SortKey = sortExcel.Keys;
                    sortDataDto.SortName = sortExcel.Name;
                    return sortDataDto;
                }
            }
            else
            {
                if(fromItem.SysId == 2 || fromItem.SysId == 3)
                {
                    // Only the existing key is copied here; SortName and SortPath stay unset.
                    sortDataDto.SortKey = fromItem.SortKey;
                    return sortDataDto;
                }
            }
            string key = "YOUR_SIGN_KEY";
            int web = 0;
            string leafName = String.Empty;
            string sortId = fromItem.SortKey;
            string itemId = fromItem.ItemKey;
            // Converts the site id into the mapping service's system id; sites other than the two
            // mapped ones send 0.
            int fromSysId = MapSysId(fromItem.SysId);
            string itemName = fromItem.Title;
            var signFields = new Dictionary<String, Object>
            {
                {"fromSysId", fromSysId },
                {"itemId", itemId},
                {"itemName", itemName},
                {"leafName", leafName},
                {"shopId", 0},
                {"sortId", sortId},
                {"toSysId", 1}
            };
            // The signature is MD5 over the JSON of signFields with the key appended, then Base64.
            // JSON field order follows insertion order, so signFields must keep the same fields,
            // order and values as the posted body, minus appKey and sign.
            string sign = Utils.ToBase64(MD5.EncrypBit(Newtonsoft.Json.JsonConvert.SerializeObject(signFields) + key, false));
            string postData = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<String, Object>() {
                    {"appKey","YOUR_APP_KEY"},
                    {"fromSysId",fromSysId },
                    {"itemId",itemId},
                    {"itemName",itemName},
                    {"leafName",leafName},
                    {"shopId",0},
                    {"sign",sign},
                    {"sortId",   sortId},
                    {"toSysId", 1}
                });
            // The base address comes from AppConfig.CategoryApiUrl, and the built-in host is used
            // only when that setting is null; an empty-string setting is not replaced.
            string url = (AppConfig.CategoryApiUrl ?? "http://category-api.example") + "/category/getMappingGj";
            if (web > 0)
            {
                url = "http://mapping-cloud.example/category/getMapping";
            }
            // The reply is parsed into TransSortResponseDM. A code of 0 with a non-null data
            // object is the only case that fills the DTO; any other reply returns it with
            // defaults.
            TransSortResponseDM transSortResponseDM = Ltool.ToObject<TransSortResponseDM>(await _httpClientHelper.PostAsync(url, postData, "application/json", "application/json", null, 10));
            if (transSortResponseDM != null &&
                transSortResponseDM.code == 0 &&
                transSortResponseDM.data != null)
            {
                sortDataDto.SortName = transSortResponseDM.data.toLeaf;
                sortDataDto.SortKey = transSortResponseDM.data.toSortId;
                sortDataDto.SortPath = transSortResponseDM.data.toPath;
            }
            return sortDataDto;
        }

        /// <summary>
        /// 类目匹配
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public SortExcelDto MatchSort(string title) 
        {     
            // Any exception while reading the workbook or scoring is logged and turns into a null
            // result, for example a missing file or a null title or category name.
            try
            {
                // The workbook path is the application base directory joined with backslash
                // separators.
                string excelPath = AppDomain.CurrentDomain.BaseDirectory + "\\Assets\\ProductCollection\\ExcelTemplate\\sort.xlsx";
                if (string.IsNullOrEmpty(excelPath))
                {
                    return null;
                }
                List<SortExcelDto> list = new List<SortExcelDto>();
                // The file is opened for reading and closed once its rows have been read into
                // memory.
                using (FileStream fs = File.OpenRead(excelPath))
                {
                    list = fs.Query<SortExcelDto>().ToList();
                }
                if(list != null && list.Count() > 0)
                {
                    // Only rows flagged Isnewsellpro take part from here on, including in the leaf
                    // test below, so a category whose children are all unflagged counts as a leaf.
                    list = list.Where(x => x.Isnewsellpro == true).ToList();
                    //计算
                    Dictionary<int, int> scores = new Dictionary<int, int>();
                    for (int i = 0; i < title.Length; i++)
                    {
                        string titleChar = title.Substring(i, 1);
                        foreach (SortExcelDto sortExcelDto in list)
                        {
                            // Leaf test: a category scores only when no remaining row names it as
                            // its ParentId.
                            if (sortExcelDto.Name.Contains(titleChar) && list.FirstOrDefault(x => x.ParentId == sortExcelDto.Id) == null)
                            {
                                // Weights: one of the eight listed characters earns 3, any other
                                // character in the CJK range U+4E00 to U+9FA5 earns 2, and any
                                // other character, such as a Latin letter or digit, earns 1.
                                // Example: a leaf whose name contains one listed character and one
                                // other CJK character from the title scores 3 + 2 = 5.
                                Regex chineseRegex = new Regex("[\u4e00-\u9fa5]");
                                System.Text.RegularExpressions.Match chineseMatch = chineseRegex.Match(titleChar);
                                // Both branches use the same weights; this branch adds to an
                                // existing score, and the else branch creates the entry.
                                if (scores.ContainsKey(sortExcelDto.Id))
                                {
                                    if (chineseMatch.Success)
                                    {
                                        if (titleChar.Contains("裤") || titleChar.Contains("包") || titleChar.Contains("服") || titleChar.Contains("衫") || titleChar.Contains("恤") || titleChar.Contains("夹") || titleChar.Contains("针") || titleChar.Contains("克"))
                                        {
                                            scores[sortExcelDto.Id] += 3;
                                        }
                                        else
                                        {
                                            scores[sortExcelDto.Id] += 2;
                                        }
                                    }
                                    else 
                                    {
                                        scores[sortExcelDto.Id] += 1;
                                    }                     
                                }
                                else
                                {
                                    if (chineseMatch.Success)
                                    {
                                        if (titleChar.Contains("裤") || titleChar.Contains("包") || titleChar.Contains("服") || titleChar.Contains("衫") || titleChar.Contains("恤") || titleChar.Contains("夹") || titleChar.Contains("针") || titleChar.Contains("克"))
                                        {
                                            scores[sortExcelDto.Id] = 3;
                                        }
                                        else
                                        {
                                            scores[sortExcelDto.Id] = 2;
                                        }
                                        
                                    }
                                    else
                                    {
                                        scores[sortExcelDto.Id] = 1;
                                    }
                                }
                            }
                        }
                    }
                    if (scores != null && scores.Count > 0)
                    {
                        // Takes the first entry holding the maximum score in dictionary
                        // enumeration order, so among tied categories the one enumerated first
                        // wins.
                        var best = scores.FirstOrDefault(x => x.Value == scores.Max(m => m.Value));
                        // A winning Id of 0 is treated as no match, and the method returns null.
                        if (best.Key != 0)
                        {
                            // Looks up the winning Id in the filtered list and returns that row.
                            return list.FirstOrDefault(x => x.Id == best.Key);
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                _logger.LogError(e, "加载类目出错");
            }                
            return null;       
        }

        /// <summary>
        /// 转换商品
        /// </summary>
        /// <param name="schemaMap"></param>
        /// <param name="fromItemId"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<(string, to_item)> TranProduct(IDictionary<string, Field> schemaMap, int fromItemId, SortDataDto sort)
        {          
            // Returns a message and an item: an empty message with the saved to_item on success,
            // or a message with a fresh unsaved to_item when the source item is missing or an
            // exception occurs.
            try
            {
                var fromItem = await _downloadService.GetFromItem(x => x.Id == fromItemId);
                if (fromItem == null)
                {
                    // No to_item is saved on this path.
                    return ("未找到商品", new to_item());
                }
                // The item is inserted and saved before any property is built. An exception after
                // this point is logged and its message returned with an empty to_item, yet this
                // saved row remains.
                to_item toitem = await _repositoryToITem.InsertAndSaveToDbAsync(new to_item()
                {
                    ItemKey = fromItem.ItemKey,
                    ItemPrice = fromItem.FromItemPrice,
                    ItemUrl = fromItem.ItemUrl,
                    FromItemId = fromItemId,
                    SortName = sort.SortName,
                    SortKey = sort.SortKey,
                    Title = fromItem.Title,
                    CreateTime = DateTime.Now,
                    ModifyTime = DateTime.Now,
                    ProvinceName = fromItem.Province,
                    CityName = fromItem.CityName,
                    Num = fromItem.Num
                });
                // All source properties of the item are loaded once, sale and non-sale alike, and
                // the category-property lookups below search this whole list.
                var propertytList = await _downloadService.GetPropertyList(x=>x.FromItemId == fromItemId);
                //属性
                if (schemaMap != null && schemaMap.Count() > 0)
                {    
                    // Only the catProp and saleProp entries are read; if either is missing or is
                    // not a ComplexField, its section is skipped.
                    var catProp = schemaMap.FirstOrDefault(x => x.Key == "catProp");
                    List<to_property> toPropertys = new List<to_property>();                
                    if ((catProp.Value as ComplexField) != null)
                    {
                        foreach (var item in (catProp.Value as ComplexField).GetFieldList())
                        {
                            // Fields whose requiredRule value is not "true" are skipped, while
                            // fields with no requiredRule at all are still processed.
                            var rule = item.GetRules().FirstOrDefault(x => x.Name == "requiredRule");
                            if (rule != null && rule.Value != "true")
                            {
                                continue;
                            }
                            //类目id不参与设置 必设属性
                            if (item.Type == FieldTypeEnum.InputField)
                            {
                                // Name matching is loose: the first source property whose name
                                // contains the field name, or is contained in it, wins. With no
                                // match the value is "-1".
                                var property = propertytList.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && (x.Name.Contains(item.Name) || item.Name.Contains(x.Name)));
                                toPropertys.Add(new to_property()
                                {
                                    CreateTime = DateTime.Now,
                                    ModifyTime = DateTime.Now,
                                    IsSell = 0,
                                    SysId = toitem.SysId,
                                    ToItemId = toitem.Id,
                                    PropertyKey = item.Id,
                                    Name = item.Name,
                                    Value = property != null ? property.Value : "-1"
                                });
                            }
                            else if (item.Type == FieldTypeEnum.SingleCheckField)
                            {
                                // Uses the same loose name match. The matched value is then looked
                                // up by option display name, falling back to the field's first
                                // option value, and that first option is also used when no source
                                // property matched.
                                var property = propertytList.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && (x.Name.Contains(item.Name) || item.Name.Contains(x.Name)));
                                SingleCheckField singleCheckField = item as SingleCheckField;
                                toPropertys.Add(new to_property()
                                {
                                    CreateTime = DateTime.Now,
                                    ModifyTime = DateTime.Now,
                                    IsSell = 0,
                                    SysId = toitem.SysId,
                                    ToItemId = toitem.Id,
                                    PropertyKey = item.Id,
                                    Name = item.Name,
                                    Value = property != null ? (singleCheckField.GetOptions().FirstOrDefault(x => x.DisplayName == property.Value) != null ? singleCheckField.GetOptions().FirstOrDefault(x => x.DisplayName == property.Value).Value : singleCheckField.GetOptions().FirstOrDefault().Value) : singleCheckField.GetOptions().FirstOrDefault()?.Value
                                });
                            }
                            else if (item.Type == FieldTypeEnum.MultiComplexField)
                            {
                                // Each sub-field becomes its own row, keyed by the parent field's
                                // Id but named after the sub-field. Source properties are not
                                // consulted: SingleCheck sub-fields take their first option, Input
                                // sub-fields get "-1", and other types get a row with Value unset.
                                MultiComplexField subForm = item as MultiComplexField;
                                if (subForm.GetFieldList().Count() > 0)
                                {
                                    foreach (var subItem in subForm.GetFieldList())
                                    {
                                        var property = new to_property()
                                        {
                                            CreateTime = DateTime.Now,
                                            ModifyTime = DateTime.Now,
                                            IsSell = 0,
                                            SysId = toitem.SysId,
                                            ToItemId = toitem.Id,
                                            PropertyKey = item.Id,
                                            Name = subItem.Name
                                        };
                                        if (subItem.Type == FieldTypeEnum.SingleCheckField)
                                        {
                                            SingleCheckField singleCheckField = subItem as SingleCheckField;
                                            if (singleCheckField.GetOptions().Count() > 0)
                                            {
                                                // A SingleCheck sub-field with no options leaves
                                                // Value unset.
                                                property.Value = singleCheckField.GetOptions().FirstOrDefault().Value;
                                            }
                                        }
                                        else if (subItem.Type == FieldTypeEnum.InputField)
                                        {
                                            property.Value = "-1";
                                        }
                                        toPropertys.Add(property);
                                    }
                                }
                            }
                        }
                    }

                    var saleProp = schemaMap.FirstOrDefault(x => x.Key == "saleProp");
                    // Sale properties are the source rows with IsSell 1, grouped by Name, so each
                    // group holds all values of one sale attribute.
                    var props = propertytList.FindAll(x => x.IsSell == 1).GroupBy(g => g.Name);
                    if ((saleProp.Value as ComplexField) != null)
                    {
                        foreach (var item in (saleProp.Value as ComplexField).GetFieldList())
                        {
                            // The first group whose name contains the schema field name, or lies
                            // inside it, supplies the values for this field; with no such group,
                            // the field produces no rows.
                            var scanProp = props.FirstOrDefault(x => !string.IsNullOrEmpty(x.Key) && (x.Key.Contains(item.Name) || item.Name.Contains(x.Key)));
                            if (item.Type == FieldTypeEnum.MultiCheckField)
                            {
                                if (scanProp != null)
                                {
                                    MultiCheckField multiCheckField = item as MultiCheckField;
                                    // Unmatched values get a negative placeholder from a counter
                                    // that starts at 1000 and advances for every value in the
                                    // group, matched or not. Example: in a group with values A and
                                    // B where only A matches an option, A gets its option value
                                    // and B gets "-1002", with B's text kept in Remark.
                                    int count = 1000;
                                    foreach (var fromProperty in scanProp)
                                    {
                                        count++;
                                        var to_property = new to_property()
                                        {
                                            CreateTime = DateTime.Now,
                                            ModifyTime = DateTime.Now,
                                            IsSell = 1,
                                            SysId = toitem.SysId,
                                            ToItemId = toitem.Id,
                                            Name = multiCheckField.Name,
                                            PropertyKey = multiCheckField.Id
                                        };
                                        var option = multiCheckField.GetOptions().FirstOrDefault(x => x.DisplayName == fromProperty.Value);
                                        if (option != null)
                                        {
                                            to_property.Value = option.Value;
                                        }
                                        else
                                        {
                                            to_property.Value = $"-{count}";
                                            to_property.Remark = fromProperty.Value;
                                        }
                                        toPropertys.Add(to_property);
                                    }
                                }
                            }
                            //销售属性（子表单属性）
                            else if (item.Type == FieldTypeEnum.ComplexField)
                            {
                                if (scanProp != null)
                                {
                                    ComplexField subForm = item as ComplexField;
                                    // Only groups whose name contains the listed size marker are
                                    // handled here; other ComplexField sale properties produce no
                                    // rows.
                                    if (scanProp.Key.Contains("尺码"))
                                    {
                                        // Finds the sub-form with the listed name, then the first
                                        // MultiCheckField inside it that has an option matching
                                        // any source value, trying the source values in group
                                        // order.
                                        var sizeValueForm = (subForm.GetFieldList().FirstOrDefault(x => x.Name == "尺码值")) as ComplexField;
                                        MultiCheckField multiCheckField = null;
                                        bool fieldFound = false;
                                        foreach (var fromProperty in scanProp)
                                        {
                                            foreach (var subItem in sizeValueForm.GetFieldList())
                                            {
                                                var to_field = subItem as MultiCheckField;
                                                var to_option = to_field.GetOptions().FirstOrDefault(x => x.DisplayName == fromProperty.Value);
                                                if (to_option != null)
                                                {
                                                    multiCheckField = to_field;
                                                    fieldFound = true;
                                                    break;
                                                }
                                            }
                                            if (fieldFound) break;
                                        }
                                        // Every source value is matched against the options of
                                        // that one chosen field. Unlike in the MultiCheckField
                                        // branch, values without a matching option are dropped
                                        // rather than given placeholders, and nothing is added if
                                        // no field was found.
                                        foreach (var fromProperty in scanProp)
                                        {
                                            var options = multiCheckField?.GetOptions();
                                            if (options != null)
                                            {
                                                var to_property = new to_property()
                                                {
                                                    CreateTime = DateTime.Now,
                                                    ModifyTime = DateTime.Now,
                                                    IsSell = 1,
                                                    SysId = toitem.SysId,
                                                    ToItemId = toitem.Id,
                                                    Name = item.Name,
                                                    PropertyKey = item.Id
                                                };
                                                var option = options.FirstOrDefault(x => x.DisplayName == fromProperty.Value);
                                                if (option != null)
                                                {
                                                    to_property.Value = option.Value;
                                                    toPropertys.Add(to_property);
                                                }                                  
                                            }
                                        }
                                    }                               
                                }
                            }
                        }
                    }
                    ///批量设置
                    await BatchSaveToProperty(toPropertys);
                }
                return ("", toitem);
            }
            catch(Exception e)
            {
                _logger.LogError(e, "转换商品错误");
                // The exception message becomes the returned message, paired with a new unsaved
                // to_item.
                return (e.Message, new to_item());
            }
        }

        /// <summary>
        /// 批量保存属性
        /// </summary>
        /// <param name="propertyList"></param>
        /// <returns></returns>
        public async Task BatchSaveToProperty(List<to_property> propertyList)
        {
            // Hands the whole list to the repository as one array. TranProduct calls this once per
            // item after building every row, even when the list is empty, but never when schemaMap
            // is null or empty.
            await _repositoryToPropperty.InsertRangeAsync(propertyList.ToArray());
        }


        /// <summary>
        /// Translates the SiteEnum values for alibb and taobao into the matching SysAppType values;
        /// every other site id maps to 0.
        /// </summary>
        private int MapSysId(int sysId)
        {
            if(sysId == (int)SiteEnum.alibb)
            {
                return (int)SysAppType.Ali;
            }
            else if(sysId == (int)SiteEnum.taobao)
            {
                return (int)SysAppType.Taobao;
            }
            return 0;
        }
    }
}
