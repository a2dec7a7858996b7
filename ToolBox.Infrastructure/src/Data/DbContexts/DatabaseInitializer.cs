using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using Microsoft.Extensions.Logging;

namespace ToolBox.Infrastructure.Data.DbContexts
{
    public class DatabaseInitializer
    {
        private readonly IConfiguration _configuration;
        private readonly ToolBoxDbContext _context;
        private readonly ILogger<DatabaseInitializer> _logger;

        public DatabaseInitializer(IConfiguration configuration, ToolBoxDbContext context,ILogger<DatabaseInitializer> logger)
        {
            _configuration = configuration;
            _context = context;
            _logger = logger;
        }
        /// <summary>
        /// 初始化数据库
        /// </summary>
        public void InitializeDatabase()
        {
            try
            {
                // SQLite keeps this setting per connection, so it covers only the connection this
                // context runs it on.
                var query = "PRAGMA foreign_keys = ON;";
                _context.Database.ExecuteSqlRaw(query);
            }
            catch (Exception ex)
            {
                // A failure is only logged, and startup goes on.
                _logger.LogInformation(ex, "初始化数据库失败："+ex.Message);
            }
        }
    }
}
