/*
 * Registers the infrastructure layer with dependency injection. It adds a transient SQLite
 * DbContext, one generic repository per table type found on that context, a memory cache, and
 * every IDomainService class from the Domain and Infrastructure assemblies. It also adds a Quartz
 * job factory and the HTTP helpers. AddInfrastructure gets the table types from
 * ExtractTableTypesFromDbContext, which uses IsAssignableToGeneralType to pick out DbSet<>
 * properties.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Reflection;
using ToolBox.Common;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Data.DbContexts;
using ToolBox.Infrastructure.Repositories;

namespace ToolBox.Infrastructure;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddDbContext<ToolBoxDbContext>(options =>
        {

            // The connection string comes from the top-level ToolBoxConn key.
            var sqliteConnectionString = configuration.GetSection("ToolBoxConn").Value;
            options.UseSqlite(sqliteConnectionString);
        }, ServiceLifetime.Transient);

        // Each DbSet<T> property yields T. For example, DbSet<aliproduct_task> registers
        // IRepository<aliproduct_task> as Repository<aliproduct_task>, transient.
        var tableTypes = ExtractTableTypesFromDbContext(typeof(ToolBoxDbContext));
        foreach (var tableType in tableTypes)
        {
            var dataInterface = typeof(IRepository<>).MakeGenericType(tableType);
            var dataInterfaceImpl = typeof(Repository<>).MakeGenericType(tableType);
            services.AddTransient(dataInterface, dataInterfaceImpl);
        }

        services.AddMemoryCache();

        //注册所有的服务实现类(Scan相当于反射)
        var assemblies = new List<Assembly>
        {
            Assembly.Load("ToolBox.Domain"),
            Assembly.Load("ToolBox.Infrastructure")
        };
        // Each matching class is registered under every interface it implements and also as
        // itself, all transient.
        services.Scan(scan => scan.FromAssemblies(assemblies)
            .AddClasses(c => c.Where(x => typeof(IDomainService).IsAssignableFrom(x)))
            .AsImplementedInterfaces().AsSelf().WithTransientLifetime());

        services.AddTransient<global::Quartz.Spi.IJobFactory, Quartz.ToolBoxJobFactory>();

        //Http请求
        services.AddHttpClient();
        services.AddTransient<HttpClientHelper>();
        services.AddTransient<DatabaseInitializer>();

        return services;
    }



    public static IEnumerable<Type> ExtractTableTypesFromDbContext(Type dbContextType)
    {
        // Only public instance properties are checked, so non-public DbSet properties get no
        // repository.
        return dbContextType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(property => IsAssignableToGeneralType(property.PropertyType, typeof(DbSet<>)))
            // each property is of the type DbSet<TableType>, we want to extract out TableType which is generic type[0]
            .Select(property => property.PropertyType.GenericTypeArguments[0]);
    }



    /// <summary>
    /// Checks the type itself, then its interfaces, then recurses up the base-type chain. It
    /// returns true at the first generic type whose definition equals genericType, and false once
    /// it reaches a type with no base.
    /// </summary>
    public static bool IsAssignableToGeneralType(Type givenType, Type genericType)
    {
        if (givenType.IsGenericType && givenType.GetGenericTypeDefinition() == genericType)
            return true;

        var interfaceTypes = givenType.GetInterfaces();

        foreach (var it in interfaceTypes)
        {
            if (it.IsGenericType && it.GetGenericTypeDefinition() == genericType)
                return true;
        }

        if (givenType.BaseType == null)
            return false;

        return IsAssignableToGeneralType(givenType.BaseType, genericType);
    }
}
