using System.Linq.Expressions;

namespace ToolBox.Infrastructure.Repositories;

/// <summary>
/// Repository contract for one entity type. Predicates are expression trees rather than delegates,
/// so a query provider can translate them. Query instead takes a plain Func over the IQueryable,
/// and the caller composes that query itself.
/// </summary>
public interface IRepository<TEntity> where TEntity : class
{
    /// <summary>
    ///     Get a query to get the entities.
    /// </summary>
    /// <returns>The entity list.</returns>
    IQueryable<TEntity> GetAll();

    /// <summary>
    ///     Get a query to get the entities with including properties.
    /// </summary>
    /// <param name="propertySelectors">The property selectors to include.</param>
    /// <returns>The entity list.</returns>
    IQueryable<TEntity> GetAllIncluding(
        params Expression<Func<TEntity, object>>[] propertySelectors);

    /// <summary>
    ///     Query the entities with the query method.
    /// </summary>
    /// <typeparam name="T">The result type.</typeparam>
    /// <param name="queryMethod">The query method.</param>
    /// <returns>The query result.</returns>
    T Query<T>(Func<IQueryable<TEntity>, T> queryMethod);

    /// <summary>
    ///     Get all entities list.
    /// </summary>
    /// <returns>The entity list.</returns>
    List<TEntity> GetAllList();

    /// <summary>
    ///     Get all entities list async.
    /// </summary>
    /// <returns>The entity list.</returns>
    Task<List<TEntity>> GetAllListAsync();

    /// <summary>
    ///     Get the entity list with the given predicate.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity list.</returns>
    List<TEntity> GetAllList(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get the entity list with the given predicate.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity list.</returns>
    Task<List<TEntity>> GetAllListAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get a single entity with the given predicate.
    ///     <para>
    ///         It throws exception on no entity or more than one entity.
    ///     </para>
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    TEntity Single(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get a single entity with the given predicate.
    ///     <para>
    ///         It throws exception on no entity or more than one entity.
    ///     </para>
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    Task<TEntity> SingleAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get a single or default entity with the given predicate.
    ///     <para>It throws exception on more than one entity.</para>
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    TEntity SingleOrDefault(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get a single or default entity with the given predicate.
    ///     <para>It throws exception on more than one entity.</para>
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    Task<TEntity> SingleOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get the first entity.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    TEntity First(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get the first entity.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    Task<TEntity> FirstAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get the first or default entity with the given predicate.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    TEntity FirstOrDefault(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Get the first or default entity with the given predicate.
    /// </summary>
    /// <param name="predicate">The predicate.</param>
    /// <returns>The entity.</returns>
    Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    ///     Add a new entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns>The new entity.</returns>
    TEntity Insert(TEntity entity);

    /// <summary>
    ///     Add a new entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns>The new entity.</returns>
    Task<TEntity> InsertAsync(TEntity entity);

    TEntity InsertAndSaveToDb(TEntity entity);

    Task<TEntity> InsertAndSaveToDbAsync(TEntity entity);

    /// <summary>
    ///     Update an exist entity.
    /// </summary>
    /// <param name="entity">The entity</param>
    /// <returns>The updated entity.</returns>
    TEntity Update(TEntity entity);

    /// <summary>
    ///     Update an exist entity.
    /// </summary>
    /// <param name="entity">The entity</param>
    /// <returns>The updated entity.</returns>
    Task<TEntity> UpdateAsync(TEntity entity);

    TEntity UpdateAndSaveToDb(TEntity entity);

    Task<TEntity> UpdateAndSaveToDbAsync(TEntity entity);

    /// <summary>
    ///     Delete an entity.
    /// </summary>
    /// <param name="entity">The entity</param>
    void Delete(TEntity entity);

    void DeleteAndSaveToDb(TEntity entity);

    /// <summary>
    ///     Gets the count of all items in this repository.
    /// </summary>
    /// <returns>The count of items</returns>
    int Count();

    Task<int> CountAsync();

    /// <summary>
    ///     Gets the count of items matching the given parameter.
    /// </summary>
    /// <param name="predicate">Predicate to filter items</param>
    /// <returns>The count of items</returns>
    int Count(Expression<Func<TEntity, bool>> predicate);

    Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate);

    int SaveChanges();

    Task<int> SaveChangesAsync();

    // 查询列表
    List<TEntity> SelectList<TOrder>(
        Expression<Func<TEntity, bool>> whereLambda,
        bool isAsc,
        Expression<Func<TEntity, TOrder>> orderbyLambda);

    /// <summary>
    /// Both lambdas default to null, so implementations must accept a call with no filter and no
    /// order; isAsc defaults to false. When orderbyLambda is left out, TOrder cannot be inferred
    /// and the caller has to name it, e.g. SelectPageList&lt;int&gt;(page).
    /// </summary>
    PageData<TEntity> SelectPageList<TOrder>(
        PagePara page,
        Expression<Func<TEntity, bool>> whereLambda = null,
        Expression<Func<TEntity, TOrder>> orderbyLambda = null,
        bool isAsc = false);

    /// <summary>
    /// params lets callers pass entities one by one or as an array. A call with no arguments passes
    /// an empty array, not null.
    /// </summary>
    Task InsertRangeAsync(params TEntity[] entities);

    void DeleteByWhere(Expression<Func<TEntity, bool>> predicate);
    
    TEntity UpdateNoTrackingAndSaveToDb(TEntity entity);
    /// <summary>
    /// Takes an array but is not params, unlike InsertRangeAsync, so a single entity must be
    /// wrapped, e.g. new[] { entity }.
    /// </summary>
    void DeleteBatch(TEntity[] entity);
    void DeleteBatchAndSaveToDb(TEntity[] entity);
    /// <summary>
    /// Only an interpolated string converts to FormattableString. Its arguments stay apart from the
    /// format, so an implementation can send them as parameters instead of splicing them into the
    /// SQL text.
    /// </summary>
    Task<int> DeleteBySql(FormattableString sql);

    /// <summary>
    /// TKey is inferred from ids and must match what keySelector returns, e.g. int ids with x =&gt;
    /// x.Id on an int key. The result is an int count.
    /// </summary>
    Task<int> DeleteBatchByIdsAsync<TKey>(IEnumerable<TKey> ids, Expression<Func<TEntity, TKey>> keySelector);
}
