/*
 * Holds the repositories for collected items, pictures, content, SKUs and properties, plus a
 * logger and the task service, all supplied through the constructor. The Set methods either save
 * one row right away through InsertAndSaveToDb or hand a whole list to InsertRangeAsync. The Get
 * methods pass a caller-built predicate straight to the matching repository. The collect part of
 * this class uses these same fields to save a downloaded item and update its task.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ToolBox.Common;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;
using Microsoft.Extensions.Logging;

namespace ToolBox.Infrastructure.Services
{
    public partial class DownloadService : IDownloadService
    {
        /// <summary>
        /// One repository per collected table. from_item rows own the rest through FromItemId.
        /// </summary>
        private IRepository<from_item> _fromItemRepository;
        private IRepository<from_pics> _fromPicsRepository;
        private IRepository<from_content> _fromContentRepository;
        private IRepository<from_sku> _fromSkuRepository;
        private IRepository<from_property> _fromPropertyRepository;

        private ILogger<DownloadService> _logger;
        /// <summary>
        /// Used by the collect methods to write the final status of each child download task.
        /// </summary>
        private ITaskService _taskService;

        public DownloadService(IRepository<from_item> fromItemRepository, IRepository<from_pics> fromPicsRepository, IRepository<from_content> fromContentRepository, IRepository<from_sku> fromSkuRepository, IRepository<from_property> fromPropertyRepository, ILogger<DownloadService> logger, ITaskService taskService)
        {
            _fromItemRepository = fromItemRepository;
            _fromPicsRepository = fromPicsRepository;
            _fromContentRepository = fromContentRepository;
            _fromSkuRepository = fromSkuRepository;
            _fromPropertyRepository = fromPropertyRepository;
            _logger = logger;
            _taskService = taskService;
        }



        #region 内部方法-Set

        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="fromItem"></param>
        /// <returns></returns>
        public void CreateFromItem(from_item fromItem)
        {
            // The saved entity returned by InsertAndSaveToDb is dropped here. Callers that need
            // the generated Id, such as DownloadItem, call the repository directly.
            _fromItemRepository.InsertAndSaveToDb(fromItem);
        }


        /// <summary>
        ///  添加属性
        /// </summary>
        /// <param name="fromProperty"></param>
        /// <returns></returns>
        public void CreateFromProperty(from_property fromProperty)
        {
            _fromPropertyRepository.InsertAndSaveToDb(fromProperty);
        }

        public async Task BatchInsertFromProperty(List<from_property> fromPropertys)
        {
            // The list is copied to an array for InsertRangeAsync; an empty list passes an empty
            // array.
            await _fromPropertyRepository.InsertRangeAsync(fromPropertys.ToArray());
        }


        /// <summary>
        ///  添加SKU
        /// </summary>
        /// <param name="fromSku"></param>
        /// <returns></returns>
        public void CreateFromSku(from_sku fromSku)
        {
            _fromSkuRepository.InsertAndSaveToDb(fromSku);
        }

        public async Task BatchInsertFromSku(List<from_sku> fromSkus)
        {
            // Runs after the SKU rows have received their FromItemId, so the main item must
            // already be saved.
            await _fromSkuRepository.InsertRangeAsync(fromSkus.ToArray());
        }

        /// <summary>
        ///  添加商品详情图
        /// </summary>
        /// <param name="fromContent"></param>
        /// <returns></returns>
        public void CreateFromContent(from_content fromContent)
        {
            _fromContentRepository.InsertAndSaveToDb(fromContent);
        }



        /// <summary>
        ///  添加商品图
        /// </summary>
        /// <param name="fromPics"></param>
        /// <returns></returns>
        public void CreateFromPics(from_pics fromPics)
        {
            _fromPicsRepository.InsertAndSaveToDb(fromPics);
        }

        public async Task BatchInsertFromPics(List<from_pics> fromPics)
        {
            // Picture order is carried by each row's PicIndex and does not depend on insert order.
            await _fromPicsRepository.InsertRangeAsync(fromPics.ToArray());
        }




        #endregion

        #region 内部方法-Get

        /// <summary>
        /// 获取商品主图List
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<List<from_pics>> GetMainPicList(Expression<Func<from_pics, bool>> predicate)
        {
            // Returns every from_pics row the predicate matches, so limiting the result to one
            // item's pictures is up to the caller.
            return await _fromPicsRepository.GetAllListAsync(predicate);
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<List<from_property>> GetPropertyList(Expression<Func<from_property, bool>> predicate)
        {
            return await _fromPropertyRepository.GetAllListAsync(predicate);
        }

        /// <summary>
        /// 获取发布图
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<from_content?> GetDescPic(Expression<Func<from_content, bool>> predicate)
        {
            // The nullable return type covers the case where an item has no content row, as
            // happens when its description was empty.
            return await _fromContentRepository.FirstOrDefaultAsync(predicate);
        }



        /// <summary>
        /// 获取采集来的商品
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public async Task<from_item> GetFromItem(Expression<Func<from_item, bool>> predicate)
        {
            // Callers usually build the predicate from the FromItemId stored on a successful child
            // task.
            return await _fromItemRepository.FirstOrDefaultAsync(predicate);
        }
        #endregion
    }
}
