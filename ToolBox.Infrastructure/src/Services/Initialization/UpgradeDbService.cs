/*
 * Applies database schema changes read from one embedded XML script, UpgradeDbSql.UPGRADE_SQL. In
 * that script, each root/version node carries a version value and sql child nodes. UpgradeDb
 * collects the statements of each version newer than the last applied version, using NeedExcute's
 * part-by-part comparison, runs them in one transaction and reports success as a bool.
 * RepaireDbSchema reruns the structural statements of every version regardless of version number.
 * Both methods parse the script afresh on each call and run their statements through the injected
 * ToolBoxDbContext's database connection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Xml;
using ToolBox.Common;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure.Data.DbContexts;

namespace ToolBox.Infrastructure.Services.Initialization
{
    public class UpgradeDbService : IUpgradeDbService
    {
        private readonly ILogger<UpgradeDbService> _logger;
        private readonly ToolBoxDbContext _context;

        public UpgradeDbService(ILogger<UpgradeDbService> logger, ToolBoxDbContext context)
        {
            _logger = logger;
            _context = context;
        }

        /// <summary>
        /// Parsing and execution errors are logged and never rethrown, and the method returns
        /// nothing, so callers cannot tell whether the repair ran.
        /// </summary>
        public void RepaireDbSchema()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(UpgradeDbSql.UPGRADE_SQL);
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes("root/version");
                if (xmlNodeList == null)
                {
                    return;
                }
                IList<string> sqlList = new List<string>();
                XmlNodeList childNodes = null;
                XmlNode xmlNode = null;
                string sql = "";
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    childNodes = xmlNodeList[i].ChildNodes;
                    for (int j = 0; j < childNodes.Count; j++)
                    {
                        xmlNode = childNodes[j];
                        // Only elements named sql, in any letter case, count as statements; other
                        // child nodes such as comments or whitespace are skipped.
                        if (xmlNode.Name.ToLower() != "sql")
                        {
                            continue;
                        }
                        sql = xmlNode.InnerText;
                        // A statement is kept when it is empty, or when its trimmed text begins
                        // with none of DELETE FROM, Insert or Update (ignoring case). This leaves
                        // out row-changing statements so that only structural ones run again. The
                        // untrimmed text is what gets executed.
                        if (string.IsNullOrEmpty(sql) || !sql.Trim().StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) && !sql.Trim().StartsWith("Insert", StringComparison.OrdinalIgnoreCase) && !sql.Trim().StartsWith("Update", StringComparison.OrdinalIgnoreCase))
                        {
                            sqlList.Add(sql);
                        }
                    }
                }
                try
                {
                    if (sqlList.Count > 0)
                    {
                        // All kept statements share one transaction and run in document order, so
                        // a failure undoes the earlier ones, as the catch below shows.
                        _context.Database.BeginTransaction();
                        foreach (string statement in sqlList)
                        {
                            _context.Database.ExecuteSqlRaw(statement);
                        }
                        _context.Database.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    // A failed statement rolls back every statement and is logged.
                    _context.Database.RollbackTransaction();
                    _logger.LogError(ex, "修复数据库结构时出现错误");
                }
            }
            catch (Exception ex2)
            {
                _logger.LogError(ex2, "修复数据库结构时出现错误");
            }
        }

        /// <summary> 
        /// 更升级数据表
        /// </summary> 
        public bool UpgradeDb(string curVersion,string lastVersion)
        {
            // With no recorded last version, 0.00.00 is the baseline, so every version block whose
            // number is above zero runs.
            string fromVersion = "0.00.00";
            if (!string.IsNullOrEmpty(lastVersion))
            {
                fromVersion = lastVersion;
            }
            return UpgradeDbInternal(fromVersion);
        }

        /// <summary>
        /// Returns true when nothing needed running, or when all statements ran or were allowed to
        /// fail; returns false after a rollback or a parsing error.
        /// </summary>
        private bool UpgradeDbInternal(string lastVer)
        {
            bool result = true;
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(UpgradeDbSql.UPGRADE_SQL);
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes("root/version");
                if (xmlNodeList == null)
                {
                    return true;
                }
                IList<string> sqlList = new List<string>();
                Dictionary<string, bool> allowFailSqls = new Dictionary<string, bool>();
                XmlNodeList childNodes = null;
                XmlNode xmlNode = null;
                string sql = "";
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    // A version node without a value attribute throws here; the outer catch logs
                    // it and turns it into false.
                    string value = xmlNodeList[i].Attributes["value"].Value;
                    // Only blocks strictly newer than lastVer are collected; a block equal to
                    // lastVer is skipped.
                    if (!NeedExcute(value, lastVer))
                    {
                        continue;
                    }
                    childNodes = xmlNodeList[i].ChildNodes;
                    for (int j = 0; j < childNodes.Count; j++)
                    {
                        xmlNode = childNodes[j];
                        if (xmlNode.Name.ToLower() != "sql")
                        {
                            continue;
                        }
                        sql = xmlNode.InnerText;
                        if (string.IsNullOrEmpty(sql))
                        {
                            continue;
                        }
                        // Statements are trimmed before being stored, and the trimmed text is also
                        // the key used later to recognise allowFail statements.
                        sql = sql.Trim();
                        sqlList.Add(sql);
                        XmlAttribute xmlAttribute = xmlNode.Attributes["allowFail"];
                        if (xmlAttribute != null && xmlAttribute.Value.ToLower() == "true")
                        {
                            // The key is the statement text, so if the same statement appears
                            // twice and one copy is marked allowFail, failures of either copy are
                            // tolerated.
                            allowFailSqls[sql] = true;
                        }
                    }
                }
                try
                {
                    if (sqlList.Count > 0)
                    {
                        _context.Database.BeginTransaction();
                        foreach (string statement in sqlList)
                        {
                            try
                            {
                                _context.Database.ExecuteSqlRaw(statement);
                            }
                            catch (Exception) when (allowFailSqls.ContainsKey(statement))
                            {
                                // An allowFail statement may fail; the others still run.
                            }
                        }
                        // Commit happens only after the last statement; a failure that is not
                        // allowed skips the commit and reaches the rollback below.
                        _context.Database.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    // Any other failed statement rolls back every statement, is logged and
                    // returns false.
                    _context.Database.RollbackTransaction();
                    _logger.LogError(ex, "执行数据库升级脚本时出现错误");
                    result = false;
                }
            }
            catch (Exception ex2)
            {
                _logger.LogError(ex2, "执行数据库升级脚本时出现意外错误");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Compares two dotted versions part by part and returns true only when curVer is greater;
        /// null or blank values count as 0. The shorter version is padded with -1 parts, so a
        /// missing part ranks below an explicit 0. For example, 1.2 against 1.2.0 becomes 1.2.-1,
        /// and -1 &lt; 0 gives false. 1.02.03 against 1.02 pads the last version to 1.02.-1, and 3
        /// &gt; -1 gives true. Equal versions give false.
        /// </summary>
        private bool NeedExcute(string curVer, string lastVer)
        {
            if (lastVer == null || lastVer.Trim().Length <= 0)
            {
                lastVer = "0";
            }
            if (curVer == null || curVer.Trim().Length <= 0)
            {
                curVer = "0";
            }
            string[] curParts = curVer.Split('.');
            string[] lastParts = lastVer.Split('.');
            int curCount = curParts.Length;
            int lastCount = lastParts.Length;
            if (curCount > lastCount)
            {
                lastParts = CopySize(lastParts, curCount);
            }
            else if (curCount < lastCount)
            {
                curParts = CopySize(curParts, lastCount);
            }
            for (int i = 0; i < curParts.Length; i++)
            {
                int curPart = DataConvert.ToInt(curParts[i]);
                int lastPart = DataConvert.ToInt(lastParts[i]);
                if (curPart > lastPart)
                {
                    return true;
                }
                if (curPart < lastPart)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a copy of arr stretched to size, with new slots filled with -1; callers use it
        /// only to lengthen the shorter array.
        /// </summary>
        private string[] CopySize(string[] arr, int size)
        {
            string[] copy = new string[size];
            for (int i = 0; i < copy.Length; i++)
            {
                if (i < arr.Length)
                {
                    copy[i] = arr[i];
                }
                else
                {
                    copy[i] = "-1";
                }
            }
            return copy;
        }
    }
}
