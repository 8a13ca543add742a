/*
 * Reads and writes entities of any mapped type through EF Core; each public method opens a fresh
 * context, does one unit of work and disposes the context on return. Reads go through Query, which
 * applies the caller's include shaping and then the filter, and finish as first-or-default, a full
 * list or a skip/take page. Writes attach the passed entities to the new context and save once.
 * Because no context outlives a call, entities returned by one call are untracked in any later
 * call.
 */
using System.Linq.Expressions;
using LormeDor.Core.Data;
using LormeDor.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services;

/// <summary>
/// <see cref="IRepository"/> over the local SQLite <see cref="DataContext"/>; each call works in a
/// context of its own, created by the factory and disposed when the call ends.
/// </summary>
public sealed class Repository : IRepository
{
    private readonly IDataContextFactory _contextFactory;

    public Repository(IDataContextFactory contextFactory)
    {
        _contextFactory = contextFactory;
    }

    public async Task<T?> GetFirstOrDefaultAsync<T>(
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // Yields null when no row matches the filter.
        return await Query(context, predicate, include).FirstOrDefaultAsync();
    }

    public async Task<List<T>> GetManyAsync<T>(
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        return await Query(context, predicate, include).ToListAsync();
    }

    /// <summary>
    /// Page numbers start at 1; a page size of zero or less returns every row from the page start.
    /// </summary>
    public async Task<List<T>> GetManyAsync<T>(
        PaginationQuery paginationQuery,
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        var query = Query(context, predicate, include);
        // A page number of 0 or below is treated as 1; page 3 with size 20 skips 40 rows and takes
        // the next 20.
        var pageNumber = Math.Max(paginationQuery.PageNumber, 1);
        if (paginationQuery.PageSize > 0)
            query = query.Skip((pageNumber - 1) * paginationQuery.PageSize).Take(paginationQuery.PageSize);

        return await query.ToListAsync();
    }

    public async Task<int> CountAsync<T>(Expression<Func<T, bool>>? predicate = null) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // Counts run in the database and bypass Query, so no include shaping applies.
        return predicate is null
            ? await context.Set<T>().CountAsync()
            : await context.Set<T>().CountAsync(predicate);
    }

    public async Task ClearAllAsync<T>() where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // Issues one DELETE for the whole table straight to the database, without loading rows or
        // calling SaveChanges.
        await context.Set<T>().ExecuteDeleteAsync();
    }

    public async Task UpdateModelAsync<T>(T entity) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // The entity comes from outside this context, so Update attaches it and marks every
        // property modified, writing all columns.
        context.Set<T>().Update(entity);
        await context.SaveChangesAsync();
    }

    public async Task CreateModelAsync<T>(T entity) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        await context.Set<T>().AddAsync(entity);
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// Wraps the single entity in a one-element collection so both overloads share the same upsert
    /// path.
    /// </summary>
    public async Task CreateOrUpdateCacheAsync<T>(T entity) where T : class
        => await CreateOrUpdateCacheAsync<T>([entity]);

    /// <summary>
    /// Presence is decided by primary key: a row with the same key takes the entity's values, any
    /// other entity is inserted. All of them are saved together.
    /// </summary>
    public async Task CreateOrUpdateCacheAsync<T>(IEnumerable<T> entities) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // Keyless entity types throw here, before any row is read.
        var key = context.Model.FindEntityType(typeof(T))?.FindPrimaryKey()
            ?? throw new InvalidOperationException($"{typeof(T).Name} has no primary key.");

        foreach (var entity in entities)
        {
            // Key values are read from the passed entity in the key's property order, which is the
            // order FindAsync expects for composite keys.
            var keyValues = key.Properties
                .Select(property => context.Entry(entity).Property(property.Name).CurrentValue)
                .ToArray();
            // FindAsync checks entities this context already tracks, including ones added earlier
            // in this loop. If two entities share a key, the first is inserted and the later one's
            // values are copied onto it.
            var existing = await context.Set<T>().FindAsync(keyValues);
            // SetValues copies scalar values only; the tracked row instance stays in the context.
            if (existing is null)
                context.Set<T>().Add(entity);
            else
                context.Entry(existing).CurrentValues.SetValues(entity);
        }

        await context.SaveChangesAsync();
    }

    public async Task RemoveAsync<T>(T entity) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // A detached entity is attached and marked deleted; only its key has to be set.
        context.Set<T>().Remove(entity);
        await context.SaveChangesAsync();
    }

    public async Task RemoveRangeAsync<T>(IEnumerable<T> entities) where T : class
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        context.Set<T>().RemoveRange(entities);
        await context.SaveChangesAsync();
    }

    public async Task ExecuteAsync(Func<DataContext, Task> work)
    {
        await using var context = await _contextFactory.CreateDbContextAsync();
        // The context is disposed once work's task completes, so work must await everything it
        // starts and call SaveChanges itself.
        await work(context);
    }

    private static IQueryable<T> Query<T>(
        DataContext context,
        Expression<Func<T, bool>>? predicate,
        Func<IQueryable<T>, IQueryable<T>>? include) where T : class
    {
        IQueryable<T> query = context.Set<T>();
        // Include shaping runs before the filter and may reshape the query in any way, ordering
        // included.
        if (include is not null)
            query = include(query);
        if (predicate is not null)
            query = query.Where(predicate);
        return query;
    }
}
