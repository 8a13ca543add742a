/*
 * Produces DataContext instances synchronously or asynchronously and exposes an async, cancellable
 * database initialization step.
 */
using System.Threading.Tasks;

namespace LormeDor.Core.Data;

public interface IDataContextFactory
{
    DataContext CreateDbContext();
    Task<DataContext> CreateDbContextAsync(System.Threading.CancellationToken ct = default);
    Task EnsureInitializedAsync(System.Threading.CancellationToken ct = default);
}
