using System;
using System.Collections.Generic;

namespace ToolBox.Infrastructure.Repositories
{
    public class PagePara
    {
        /// <summary>
        /// 页序号
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 页面大小
        /// </summary>
        public int PageSize { get; set; }
    }

    public class PageData<T>:PagePara
    {

        /// <summary>
        /// 总数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get { return PageSize > 0 ? Convert.ToInt32(Math.Ceiling((double)Count / (double)PageSize)) : 0; } }
        /// <summary>
        /// 当页数据列表
        /// </summary>
        public List<T> ListData { get; set; }
    }
}
