/*
 * Holds the SQL that brings a SQLite database up to date, packed into one XML string. A root
 * element wraps version elements, each with a value attribute and sql elements flagged allowFail.
 * Each statement is guarded, so a block can be replayed on a database it has already upgraded. The
 * tables created here back the DbSets of ToolBoxDbContext, and user_config is created without a
 * set there.
 */
namespace ToolBox.Infrastructure.Data.DbContexts;

/// <summary>
/// Has no instance state; the SQL is reached only through the static field.
/// </summary>
internal class UpgradeDbSql
{
    /// <summary>
    /// Built once, when the type is first used, by splicing each version block between the root
    /// tags. A later version is added by concatenating its own block after GetSql10001() and before
    /// "&lt;/root&gt;", which keeps the blocks in version order. The XML declaration has to stay
    /// the very first characters of the string, so nothing may be placed ahead of it in the
    /// literal.
    /// </summary>
    public static string UPGRADE_SQL = @"<?xml version=""1.0"" encoding=""utf-8""?>
                                        <root>" + GetSql10001() + "</root>";

    /// <summary>
    /// Creates the tables for version 1.00.01. Every statement uses IF NOT EXISTS, so running the
    /// block again on an existing database keeps the tables and their rows. For the same reason it
    /// never adds columns to a table that already exists, so schema changes need a new version
    /// block.
    /// The 1688 categories (sys_sort, SysId 7) are inserted where their key is missing.
    /// </summary>
    private static string GetSql10001()
    {
        // The first sql element creates 18 tables. Only item_taskchild declares a foreign key,
        // which cascades deletes from item_task when SQLite foreign key enforcement is on. Each
        // FromItemId or ToItemId elsewhere is a plain integer, so child rows outlive their item.
        // The second element reads a VALUES list whose columns SQLite names column1 to column4.
        // Rows with ParentKey '0' are Level 1, and '127380009' points to its parent '10166' at
        // Level 2. sys_sort has no unique key, so the per-row NOT EXISTS is the only guard: on a
        // rerun, '10166' is found and skipped.
        return @"<version value=""1.00.01"">
                        <sql allowFail=""true"">
                          create TABLE IF not EXISTS  from_item(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId INTEGER,
ItemKey  TEXT not NULL,
ItemUrl  text NOT NULL,
ItemPicUrl text,
SortKey  text,
SortName text,
OuterCode text,
CreateTime text,
ModifyTime text,
Province text,
ProvinceName text,
City text,
CityName text,
FromItemPrice REAL,
Type  INTEGER,
videoUrl text,
Title text,
Num text
);
create table  if  not EXISTS from_sku(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
FromItemId INTEGER not NULL,
SysId  INTEGER  not  null,
SkuCode text,
BarCode text,
SkuInfo text,
SkuInfoShort text,
Price REAL,
Num INTEGER,
SkuId text,
CreateTime text,
ModifyTime  Text
);
create TABLE if  not EXISTS  from_pics(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
FromItemId INTEGER not NULL,
LocalPath text,
Url  text not NULL,
Keys text,
PicIndex INTEGER,
CreateTime text,
ModifyTime  Text
);
create table if not EXISTS  from_content(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
FromItemId INTEGER not NULL,
PcDesc text,
MobileDecs  text,
CreateTime text,
ModifyTime  Text
);
create table if not EXISTS user_config(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
UserId INTEGER,
Type INTEGER,
ItemJson  text not NULL
);
create table if not EXISTS sys_sort(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId INTEGER not NULL,
SortKey text not NULL,
Name text,
ParentKey text,
Level INTEGER,
Path  text,
IsNew INTEGER,
CreateTime text,
ModifyTime  Text
);
create  table if not EXISTS sys_property(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId INTEGER not NULL,
SortKey text,
ParentKey text,
ParentName text,
ParentValueId text,
ValueType text,
IsSell  INTEGER,
Name text,
PropertyKey  text,
IsNew INTEGER,
CreateTime text,
ModifyTime  Text
);
create table  if  not EXISTS sys_propertyvalue(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId INTEGER not NULL,
SortKey text,
PropertyKey text,
Name text,
Value Text,
IsNew INTEGER,
CreateTime text,
ModifyTime  Text
);
create table  if  not EXISTS to_item(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId INTEGER not NULL,
ItemKey text,
ItemUrl text,
FromItemId INTEGER,
ItemPrice REAL,
SortKey text,
SortName  text,
Province text,
ProvinceName text,
City text,
CityName text,
Num text,
Type  INTEGER,
CreateTime text,
ModifyTime text,
Title text
);
CREATE table if not EXISTS to_sku(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
ToItemId INTEGER not NULL,
SysId  INTEGER  not  null,
SkuCode  text,
BarCode text,
SkuInfo text,
SkuInfoShort text,
Price REAL,
Num INTEGER,
SkuId text,
CreateTime text,
ModifyTime  Text
);
CREATE table if not EXISTS to_property(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
ToItemId INTEGER not NULL,
SysId  INTEGER  not  null,
PropertyKey  text,
Name text,
Value text,
IsSell  INTEGER,
Remark text,
CreateTime text,
ModifyTime  Text,
Url text
);
CREATE table if NOT EXISTS item_task(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId  INTEGER  not  null,
Status INTEGER,
Type INTEGER,
FinishCount INTEGER,
TotalCount INTEGER,
FailCount INTEGER,
CreateTime text,
ModifyTime  Text,
Config text 
);
CREATE table if NOT EXISTS item_taskchild(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
ItemKey text  not  null,
TaskId INTEGER not null,
Name text,
ItemUrl text,
SysId  INTEGER  not  null,
FromItemId INTEGER  not  null,
ToItemId  INTEGER,
Status INTEGER,
CreateTime text,
ModifyTime  Text,
FailReason text,
Type INTEGER,
 FOREIGN KEY (TaskId) REFERENCES item_task(Id)
        ON DELETE CASCADE
        ON UPDATE NO ACTION
);
CREATE table if not EXISTS from_property(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
FromItemId INTEGER not NULL,
SysId  INTEGER  not  null,
PropertyKey  text,
Name text,
Value text,
IsSell  INTEGER,
Remark text,
CreateTime text,
ModifyTime  Text,
Url text
);
CREATE table if not EXISTS sort_schema(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
SysId  INTEGER,
SortKey text,
Value text,
Remark text,
CreateTime text,
ModifyTime  Text
);
CREATE table if not EXISTS aliproduct_task(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
TaskType  INTEGER,
UserId  INTEGER,
Data text,
CreateTime DATETIME,
ModifyTime DATETIME,
Status  INTEGER
);
CREATE table if not EXISTS aliproduct_taskchild(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
OnlineKey  NVARCHAR(200) NULL,
ProductData text,
DataType INTEGER,
CreateTime DATETIME,
TaskId  INTEGER
);
CREATE table if not EXISTS waitcollection_record(
Id INTEGER PRIMARY KEY AUTOINCREMENT,
Url text NULL,
Name text NULL,
PlatformId INTEGER,
PlatformName text,
Price text,
SaleNum INTEGER,
ShopName  text
);
                        </sql>                   
                        <sql allowFail=""true"">
INSERT INTO sys_sort(SysId, SortKey, Name, ParentKey, Level, IsNew, CreateTime, ModifyTime)
SELECT 7, column1, column2, column3, column4, 0, datetime('now', 'localtime'), datetime('now', 'localtime')
FROM (VALUES ('10166', '女装', '0', 1), ('127380009', '女式T恤', '10166', 2), ('127380011', '连衣裙', '10166', 2),
             ('1038378', '鞋靴', '0', 1), ('127384001', '女鞋', '1038378', 2))
WHERE NOT EXISTS (SELECT 1 FROM sys_sort WHERE SysId = 7 AND SortKey = column1);
                        </sql>
                        </version>";
    }
}
