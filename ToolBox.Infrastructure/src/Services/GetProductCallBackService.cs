/*
 * Implements IGetProductCallBackService, whose ConvertItem method takes the product as a string.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using ToolBox.Common;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;

namespace ToolBox.Infrastructure.Services
{
    public class GetProductCallBackService: IGetProductCallBackService
    {
        public void ConvertItem(string productStr)
        {

        }
    }
}
