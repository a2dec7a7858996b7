/*
 * Gives Entity Framework Core access to the application's tables, one DbSet per table. The sets
 * cover collection tasks and their children, collected source items with their pictures, SKUs,
 * content and properties, target items, system categories and property values, and the Ali product
 * tasks. Property names use the lower-case table names, which EF Core's convention also uses as
 * table names.
 */
using Microsoft.EntityFrameworkCore;
using ToolBox.Domain.Entities;

namespace ToolBox.Infrastructure.Data.DbContexts;

public class ToolBoxDbContext : DbContext
{
    /// <summary>
    /// The options must already name the provider and the connection, because OnConfiguring adds
    /// nothing of its own.
    /// </summary>
    public ToolBoxDbContext(DbContextOptions<ToolBoxDbContext> options)
        : base(options)
    {
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        base.OnConfiguring(optionsBuilder);
    }


    public virtual DbSet<item_task> item_task { get; set; }

    public virtual DbSet<item_taskchild> item_taskchild { get; set; }

    public virtual DbSet<from_item> from_item { get; set; }

    public virtual DbSet<from_pics> from_pics { get; set; }

    public virtual DbSet<from_sku> from_sku { get; set; }

    public virtual DbSet<from_content> from_content { get; set; }
    public virtual DbSet<to_item> to_item { get; set; }
    public virtual DbSet<to_property> to_property { get; set; }
    public virtual DbSet<to_sku> to_sku { get; set; }
    public virtual DbSet<sys_property> sys_property { get; set; }
    public virtual DbSet<sys_propertyvalue> sys_propertyvalue { get; set; }
    public virtual DbSet<sys_sort> sys_sort { get; set; }
    public virtual DbSet<from_property> from_property { get; set; }
    public virtual DbSet<sort_schema> sort_schema { get; set; }
    public virtual DbSet<waitcollection_record> waitcollection_record { get; set; }
    public virtual DbSet<aliproduct_task> aliproduct_task { get; set; }
    public virtual DbSet<aliproduct_taskchild> aliproduct_taskchild { get; set; }
}
