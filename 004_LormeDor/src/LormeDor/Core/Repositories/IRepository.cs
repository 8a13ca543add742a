/*
 * Generic data access over DataContext. Each query takes an optional predicate and an optional
 * include hook, which reshapes the IQueryable, for example by adding eager loads, before it runs.
 * One overload applies a PaginationQuery. Writes cover create, update, cache upsert for one entity
 * or many, and removal. ExecuteAsync hands a DataContext to caller-supplied work for operations
 * these methods don't cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LormeDor.Core.Data;

namespace LormeDor.Core.Repositories;

public interface IRepository
{
    Task<T?> GetFirstOrDefaultAsync<T>(
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null
    ) where T : class;
    Task<List<T>> GetManyAsync<T>(
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null
    ) where T : class;
    Task<List<T>> GetManyAsync<T>(
        Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery,
        Expression<Func<T, bool>>? predicate = null,
        Func<IQueryable<T>, IQueryable<T>>? include = null
    ) where T : class;
    Task<int> CountAsync<T>(Expression<Func<T, bool>>? predicate = null) where T : class;
    Task ClearAllAsync<T>() where T : class;
    Task UpdateModelAsync<T>(T entity) where T : class;
    Task CreateModelAsync<T>(T entity) where T : class;
    Task CreateOrUpdateCacheAsync<T>(T entity) where T : class;
    Task CreateOrUpdateCacheAsync<T>(IEnumerable<T> entities) where T : class;
    Task RemoveAsync<T>(T entity) where T : class;
    Task RemoveRangeAsync<T>(IEnumerable<T> entities) where T : class;
    Task ExecuteAsync(Func<DataContext, Task> work);
}
