/*
 * Provides a data context factory over an in-memory SQLite database and uses it to check the
 * repository's cache write. Other test classes reuse the factory. Writing twice with one key must
 * leave a single updated row.
 */
using LormeDor.Core.Data;
using LormeDor.Domain.Models;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Zendavia.Services;

namespace Zendavia.Tests.Services;

public class RepositoryTests
{
    /// <summary>Contexts over one open in-memory SQLite connection, so every call sees the same rows.</summary>
    internal sealed class InMemoryContexts : IDataContextFactory
    {
        /// <summary>
        /// An in-memory database lives only while its connection is open, so one connection is kept
        /// for the factory's lifetime.
        /// </summary>
        private readonly SqliteConnection _connection = new("Data Source=:memory:");

        public InMemoryContexts()
        {
            // The connection is opened before the schema is created so that the schema lives in
            // the database every later context uses.
            _connection.Open();
            using var context = CreateDbContext();
            context.Database.EnsureCreated();
        }

        /// <summary>
        /// Each context is handed the already open connection, so disposing a context leaves the
        /// connection and its data in place.
        /// </summary>
        public DataContext CreateDbContext() => new(new DbContextOptionsBuilder<DataContext>().UseSqlite(_connection).Options);
        public Task<DataContext> CreateDbContextAsync(CancellationToken ct = default) => Task.FromResult(CreateDbContext());
        /// <summary>
        /// The schema already exists once the constructor has run, so initialization has nothing
        /// left to do.
        /// </summary>
        public Task EnsureInitializedAsync(CancellationToken ct = default) => Task.CompletedTask;
    }

    [Fact]
    public async Task Cache_write_inserts_a_new_key_and_updates_an_existing_one()
    {
        var repository = new Repository(new InMemoryContexts());
        var id = Guid.NewGuid();

        // The second write has the same Id, so it must update the first row rather than add
        // another.
        await repository.CreateOrUpdateCacheAsync(new Friend { Id = id, DisplayName = "Ada" });
        await repository.CreateOrUpdateCacheAsync(new Friend { Id = id, DisplayName = "Ada L." });

        Assert.Equal(1, await repository.CountAsync<Friend>());
        Assert.Equal("Ada L.", (await repository.GetFirstOrDefaultAsync<Friend>(friend => friend.Id == id))!.DisplayName);
    }
}
