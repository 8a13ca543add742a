/*
 * EF Core context for the app's SQLite store. It exposes sets for entitlements, installs, friends,
 * local games with their child collections, and the library cache, and OnModelCreating applies one
 * mapping class per entity. OnConfiguring attaches a shared connection interceptor. Each time a
 * connection opens, the interceptor replaces SQL lower() with .NET's ToLowerInvariant, so
 * case-insensitive filters also fold non-ASCII text such as Cyrillic. Connections that are not
 * SqliteConnection are left untouched.
 */
using System;
using System.Threading.Tasks;
using Zendavia.Shared.Enums.Filters;
using LormeDor.Core.Data.EntityMappings;
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Data.Sqlite;

namespace LormeDor.Core.Data;

public class DataContext : DbContext
{
    public DataContext(DbContextOptions<DataContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set is a read-only expression property over Set&lt;T&gt;(), so EF Core has no setter to
    /// populate when the context is built.
    /// </summary>
    public DbSet<Entitlement> Entitlements => Set<Entitlement>();
    public DbSet<Install> Installs => Set<Install>();
    public DbSet<Friend> Friends => Set<Friend>();
    public DbSet<LocalGame> LocalGames => Set<LocalGame>();
    public DbSet<LocalGameGenre> LocalGameGenres => Set<LocalGameGenre>();
    public DbSet<LocalGameMedium> LocalGameMedia => Set<LocalGameMedium>();
    public DbSet<LocalGamePublisher> LocalGamePublishers => Set<LocalGamePublisher>();
    public DbSet<LocalGameDeveloper> LocalGameDevelopers => Set<LocalGameDeveloper>();
    public DbSet<LocalGameTag> LocalGameTags => Set<LocalGameTag>();
    public DbSet<LocalGameVibe> LocalGameVibes => Set<LocalGameVibe>();

    public DbSet<LibraryCacheScope> LibraryCacheScopes => Set<LibraryCacheScope>();
    public DbSet<LibraryCacheGame> LibraryCacheGames => Set<LibraryCacheGame>();

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        base.OnConfiguring(optionsBuilder);
        // SQLite's built-in LOWER() is ASCII-only -- it does not case-fold
        // Cyrillic (or any other non-ASCII) text. Register a delegate so every
        // SQL `lower(...)` call uses .NET's Unicode-aware lowering.
        optionsBuilder.AddInterceptors(SqliteUnicodeLowerInterceptor.Instance);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // Wire mapping configurations
        modelBuilder.ApplyConfiguration(new EntitlementMapping());
        modelBuilder.ApplyConfiguration(new InstallMapping());
        modelBuilder.ApplyConfiguration(new FriendMapping());
        modelBuilder.ApplyConfiguration(new LocalGameMapping());
        modelBuilder.ApplyConfiguration(new LocalGameGenreMapping());
        modelBuilder.ApplyConfiguration(new LocalGameMediumMapping());
        modelBuilder.ApplyConfiguration(new LocalGamePublisherMapping());
        modelBuilder.ApplyConfiguration(new LocalGameDeveloperMapping());
        modelBuilder.ApplyConfiguration(new LocalGameTagMapping());
        modelBuilder.ApplyConfiguration(new LocalGameVibeMapping());
        modelBuilder.ApplyConfiguration(new LibraryCacheScopeMapping());
        modelBuilder.ApplyConfiguration(new LibraryCacheGameMapping());
    }
}

/// <summary>
/// Connection-level hook that re-registers the lower function right after each open, whether the
/// connection is opened synchronously or asynchronously.
/// </summary>
public sealed class SqliteUnicodeLowerInterceptor : DbConnectionInterceptor
{
    /// <summary>
    /// The interceptor keeps no per-connection fields, so one instance serves every context that
    /// adds it.
    /// </summary>
    public static readonly SqliteUnicodeLowerInterceptor Instance = new();

    private SqliteUnicodeLowerInterceptor()
    {
    }

    public override void ConnectionOpened(System.Data.Common.DbConnection connection, ConnectionEndEventData eventData)
    {
        Register(connection);
    }

    public override Task ConnectionOpenedAsync(
        System.Data.Common.DbConnection connection,
        ConnectionEndEventData eventData,
        System.Threading.CancellationToken cancellationToken = default
    )
    {
        Register(connection);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Null input returns null, matching SQL NULL semantics; for example 'ÄБВ' becomes 'äбв'. The
    /// function is marked deterministic because equal input always gives equal output, which lets
    /// SQLite treat it like a built-in scalar function.
    /// </summary>
    private static void Register(System.Data.Common.DbConnection connection)
    {
        if (connection is not SqliteConnection sqliteConnection)
        {
            return;
        }

        sqliteConnection.CreateFunction(
            "lower",
            (string? value) => value?.ToLowerInvariant(),
            isDeterministic: true
        );
    }
}
