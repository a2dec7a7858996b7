/*
 * Generic Entity Framework Core repository over ToolBoxDbContext for any entity class. Reads go
 * through GetAll, which turns off change tracking, so the entities they return are detached and
 * must be attached again by Update or Delete before a save writes them. Insert, Update and Delete
 * only stage changes in the shared context, and the AndSaveToDb variants, SaveChanges and
 * SaveChangesAsync write them. DeleteBySql, DeleteBatchByIdsAsync, InsertRangeAsync and
 * DeleteByWhere reach the database within their own call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using ToolBox.Infrastructure.Data.DbContexts;

namespace ToolBox.Infrastructure.Repositories;

public class Repository<TEntity> : IRepository<TEntity> where TEntity : class
{
    private readonly ToolBoxDbContext _context;

    /// <summary>
    /// Returns a new query root on each access. Callers that query it directly get tracked results,
    /// unlike GetAll.
    /// </summary>
    public virtual DbSet<TEntity> Table => _context.Set<TEntity>();

    public Repository(ToolBoxDbContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    protected virtual void AttachIfNot(TEntity entity)
    {
        if (_context.ChangeTracker.Entries().FirstOrDefault(each => each == entity) != null) return;

        Table.Attach(entity);
    }

    /// <summary>
    /// 统计数量（不带查询条件）
    /// </summary>
    /// <returns></returns>
    public int Count()
    {
        return GetAll().Count();
    }

    public async Task<int> DeleteBySql(FormattableString sql)
    {
        // Interpolated holes in sql are sent as database parameters, and the call returns the
        // affected row count. The SaveChanges after it also writes any other changes already
        // pending in the context.
        var count = await _context.Database.ExecuteSqlInterpolatedAsync(sql);
        _context.SaveChanges();
        return count;
    }

    public async Task<int> DeleteBatchByIdsAsync<TKey>(IEnumerable<TKey> ids, Expression<Func<TEntity, TKey>> keySelector)
    {
        // Null or empty ids return 0 without touching the database.
        if (ids == null || !ids.Any())
            return 0;

        // 构造 SQL 参数
        var distinctIds = ids.Distinct().ToList();
        // Example: ids 5, 5, 7 become distinct [5, 7] and placeholders {0},{1}, giving DELETE FROM
        // <table> WHERE <key> IN ({0},{1}), with 5 and 7 bound as parameters by
        // ExecuteSqlRawAsync.
        var parameterNames = distinctIds.Select((id, index) => $"{{{index}}}").ToList();
        // 获取实体的表名和字段名
        var entityType = _context.Model.FindEntityType(typeof(TEntity));
        var tableName = entityType.GetTableName();
        // The key column is the first primary key property whose CLR type equals TKey. First
        // throws if no key property has that type.
        var keyColumn = entityType.FindPrimaryKey().Properties
            .First(p => p.ClrType == typeof(TKey))
            .GetColumnName();

        // 构造 SQL 语句
        string sql = $"DELETE FROM {tableName} WHERE {keyColumn} IN ({string.Join(",", parameterNames)})";

        // Runs straight against the database, so entities already tracked in the context are not
        // marked deleted.
        return await _context.Database.ExecuteSqlRawAsync(sql, distinctIds.Cast<object>());
    }

    public int Count(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).Count();
    }

    /// <summary>
    /// 统计数量（异步，不带查询条件）
    /// </summary>
    /// <returns></returns>
    public async Task<int> CountAsync()
    {
        return await GetAll().CountAsync();
    }

    public async Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).CountAsync();
    }

    public void Delete(TEntity entity)
    {
        AttachIfNot(entity);
        Table.Remove(entity);
    }

    public void DeleteAndSaveToDb(TEntity entity)
    {
        Delete(entity);
        _context.SaveChanges();
    }

    /// <summary>
    /// First, Single and their async forms throw when nothing matches, and Single also throws when
    /// more than one row matches. The OrDefault forms return null when nothing matches.
    /// </summary>
    public TEntity First(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).First();
    }

    public async Task<TEntity> FirstAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).FirstAsync();
    }

    public TEntity FirstOrDefault(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).FirstOrDefault();
    }

    public async Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).FirstOrDefaultAsync();
    }

    public IQueryable<TEntity> GetAll()
    {
        // No tracking: every read method built on this returns entities the context does not
        // watch, so edits to them are saved only through Update or UpdateNoTracking.
        return Table.AsNoTracking();
    }

    public IQueryable<TEntity> GetAllIncluding(params Expression<Func<TEntity, object>>[] propertySelectors)
    {
        if (propertySelectors == null || propertySelectors.Length == 0)
        {
            return GetAll();
        }

        IQueryable<TEntity> query = GetAll();

        foreach (var propertySelector in propertySelectors)
        {
            // Each selector adds one eager-loaded navigation on top of the no-tracking query.
            query = query.Include(propertySelector);
        }

        return query;
    }

    public List<TEntity> GetAllList()
    {
        return GetAll().ToList();
    }

    public List<TEntity> GetAllList(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).ToList();
    }

    public async Task<List<TEntity>> GetAllListAsync()
    {
        return await GetAll().ToListAsync();
    }

    public async Task<List<TEntity>> GetAllListAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).ToListAsync();
    }

    public TEntity Insert(TEntity entity)
    {
        // Only marks the entity Added. Nothing is written until a save.
        return Table.Add(entity).Entity;
    }

    public async Task InsertRangeAsync(params TEntity[] entities)
    {
        await Table.AddRangeAsync(entities);
        // Saves synchronously after the async add, which writes every change pending in the
        // context.
        SaveChanges();
    }

    public TEntity InsertAndSaveToDb(TEntity entity)
    {
        var insertedEntity = Insert(entity);
        SaveChanges();

        return insertedEntity;
    }

    public async Task<TEntity> InsertAndSaveToDbAsync(TEntity entity)
    {
        var insertedEntity = await InsertAsync(entity);
        await SaveChangesAsync();

        return insertedEntity;
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        return (await Table.AddAsync(entity)).Entity;
    }

    /// <summary>
    /// Hands the no-tracking query to the caller's function and returns whatever that function
    /// computes.
    /// </summary>
    public T Query<T>(Func<IQueryable<TEntity>, T> queryMethod)
    {
        return queryMethod(GetAll());
    }

    public int SaveChanges()
    {
        return _context.SaveChanges();
    }

    public async Task<int> SaveChangesAsync()
    {
        return await _context.SaveChangesAsync();
    }

    public TEntity Single(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).Single();
    }

    public async Task<TEntity> SingleAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).SingleAsync();
    }

    public TEntity SingleOrDefault(Expression<Func<TEntity, bool>> predicate)
    {
        return GetAll().Where(predicate).SingleOrDefault();
    }

    public async Task<TEntity> SingleOrDefaultAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await GetAll().Where(predicate).SingleOrDefaultAsync();
    }

    public TEntity Update(TEntity entity)
    {
        AttachIfNot(entity);
        return Table.Update(entity).Entity;
    }

    public TEntity UpdateNoTracking(TEntity entity)
    {
        // Detaches the tracked TEntity entry with this instance's key, if any, then marks this
        // instance Modified so all its columns are written on the next save.
        var key = _context.Model.FindEntityType(typeof(TEntity)).FindPrimaryKey().Properties;
        // Tracked entries are matched by comparing each primary key property value with Equals, so
        // a composite key must match on every part.
        var tracker = _context.ChangeTracker.Entries<TEntity>().FirstOrDefault(e => key.All(p => Equals(e.Property(p.Name).CurrentValue, p.PropertyInfo.GetValue(entity))));
        if (tracker != null) tracker.State = EntityState.Detached;
        _context.Entry(entity).State = EntityState.Modified;
        return _context.Update(entity).Entity;
    }

    /// <summary>
    /// Detaches every tracked entity of every type, which discards any unsaved changes staged in
    /// the context.
    /// </summary>
    private void DetachAllEntities()
    {
        var trackedEntities = _context.ChangeTracker.Entries();
        foreach (var trackedEntity in trackedEntities)
        {
            trackedEntity.State = EntityState.Detached;
        }
    }

    public void DeleteBatchAndSaveToDb(TEntity[] entity)
    {
        DeleteBatch(entity);
        _context.SaveChanges();
    }

    public void DeleteBatch(TEntity[] entitys)
    {
        // The tracker is cleared first so that a tracked copy with the same key does not clash
        // when RemoveRange attaches the given instances.
        DetachAllEntities();
        Table.RemoveRange(entitys);
    }

    public TEntity UpdateAndSaveToDb(TEntity entity)
    {
        var result = Update(entity);
        SaveChanges();

        return result;
    }

    public TEntity UpdateNoTrackingAndSaveToDb(TEntity entity)
    {
        var result = UpdateNoTracking(entity);
        SaveChanges();

        return result;
    }

    public async Task<TEntity> UpdateAndSaveToDbAsync(TEntity entity)
    {
        var updatedEntity = await UpdateAsync(entity);
        await SaveChangesAsync();

        return updatedEntity;
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        // Update is synchronous; this only wraps its result in a completed task.
        return await Task.FromResult(Update(entity));
    }

    public List<TEntity> SelectList<TOrder>(Expression<Func<TEntity, bool>> whereLambda, bool isAsc, Expression<Func<TEntity, TOrder>> orderbyLambda)
    {
        // Filters, sorts ascending or descending by the given key, then loads the whole result
        // without paging.
        var query = Table.Where(whereLambda).AsNoTracking();
        if (isAsc)
        {
            query = query.OrderBy(orderbyLambda);
        }
        else
        {
            query = query.OrderByDescending(orderbyLambda);
        }

        return query.ToList();
    }

    public PageData<TEntity> SelectPageList<TOrder>(PagePara page, Expression<Func<TEntity, bool>> whereLambda = null, Expression<Func<TEntity, TOrder>> orderbyLambda = null, bool isAsc = false)
    {
        var query = Table.AsNoTracking();
        if (whereLambda != null)
        {
            query = query.Where(whereLambda);
        }

        // Without orderbyLambda, the rows are paged in whatever order the database returns them.
        if (orderbyLambda != null)
        {
            if (isAsc)
            {
                query = query.OrderBy(orderbyLambda);
            }
            else
            {
                query = query.OrderByDescending(orderbyLambda);
            }
        }

        // PageIndex is 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes the next 20.
        // Count is the filtered total before paging and is taken by a separate query.
        return new PageData<TEntity>()
        {
            PageIndex = page.PageIndex,
            PageSize = page.PageSize,
            Count = query.Count(),
            ListData = query.Skip((page.PageIndex - 1) * page.PageSize).Take(page.PageSize).ToList()
        };
    }

    /// <summary>
    /// 删除指定条件的数据（物理删除）
    /// </summary>
    /// <param name="predicate"></param>
    public void DeleteByWhere(Expression<Func<TEntity, bool>> predicate)
    {
        // 先查询出要删除的数据
        var entitiesToRemove = Table.Where(predicate).ToList();

        // Rows are loaded with tracking so that RemoveRange can mark them deleted. When nothing
        // matches, no save is made.
        if (entitiesToRemove != null && entitiesToRemove.Count > 0)
        {
            // 执行物理删除
            _context.RemoveRange(entitiesToRemove);
            _context.SaveChanges();
        }
    }
}
