/*
 * Hands out SQLite contexts for the file the storage path resolver picks, and on the async path
 * migrates or creates the schema before first use. Initialization runs on the thread pool. Within
 * the process it is serialized by a semaphore, and across processes by an exclusive lock file
 * beside the database. Each path is set up once per factory instance.
 */
using LormeDor.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.Sqlite;
using System.Diagnostics;

namespace Zendavia.Environmental;

/// <summary>
/// Creates the local SQLite DataContext and applies migrations (or, with none, creates the schema)
/// once per database path.
/// </summary>
public sealed class DataContextFactory(IStoragePathResolver storagePathResolver) : IDataContextFactory
{
    /// <summary>
    /// Total wait for the lock file; with the 250 ms retry delay, that allows about 60 attempts
    /// before giving up.
    /// </summary>
    private static readonly TimeSpan MigrationLockTimeout = TimeSpan.FromSeconds(15);
    private static readonly TimeSpan MigrationLockRetryDelay = TimeSpan.FromMilliseconds(250);

    private readonly SemaphoreSlim _initializationGate = new(1, 1);
    /// <summary>
    /// Paths this instance has already initialized, compared case-insensitively; read and written
    /// only while the gate is held.
    /// </summary>
    private readonly HashSet<string> _initializedPaths = new(StringComparer.OrdinalIgnoreCase);

    public global::LormeDor.Core.Data.DataContext CreateDbContext()
    {
        // Resolved on every call; no initialization happens on this path.
        string databasePath = storagePathResolver.GetDatabaseFilePath();

        var options = new DbContextOptionsBuilder<global::LormeDor.Core.Data.DataContext>()
            .UseSqlite("Data Source=" + databasePath)
            .Options;

        return new global::LormeDor.Core.Data.DataContext(
            options
        );
    }

    /// <summary>
    /// Migrates (or creates) the database before handing out a context. Prefer this over
    /// CreateDbContext on first use.
    /// </summary>
    public async Task<global::LormeDor.Core.Data.DataContext> CreateDbContextAsync(CancellationToken ct = default)
    {
        await EnsureInitializedAsync(ct).ConfigureAwait(false);
        return CreateDbContext();
    }

    /// <summary>
    /// Runs the whole initialization on a thread-pool thread; a token that is already cancelled
    /// yields a cancelled task without running it.
    /// </summary>
    public Task EnsureInitializedAsync(CancellationToken ct = default) =>
        Task.Run(() => this.EnsureInitializedCoreAsync(ct), ct);

    private async Task EnsureInitializedCoreAsync(CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();

        string dbPath = storagePathResolver.GetDatabaseFilePath();
        await _initializationGate.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            if (_initializedPaths.Contains(dbPath))
                return;

            // Held until the try block ends, so the whole migration runs under the cross-process
            // file lock; disposing the stream releases it.
            await using FileStream? processLock = await AcquireMigrationLockAsync(dbPath, ct).ConfigureAwait(false);
            ct.ThrowIfCancellationRequested();

            await using var context = CreateDbContext();
            // Clears the rows of EF's migration lock table through a separate connection before
            // migrating, while this process holds the file lock.
            await RecoverMigrationLockAsync(dbPath, ct).ConfigureAwait(false);
            if (context.Database.GetMigrations().Any())
                await context.Database.MigrateAsync(ct).ConfigureAwait(false);
            else
                // No migrations ship with the sources, so the schema is created from the model.
                await context.Database.EnsureCreatedAsync(ct).ConfigureAwait(false);
            // Recorded only after the migration or creation succeeds, so a failed attempt is
            // retried on the next call.
            _initializedPaths.Add(dbPath);
        }
        finally
        {
            _initializationGate.Release();
        }
    }

    private static async Task<FileStream> AcquireMigrationLockAsync(string dbPath, CancellationToken ct)
    {
        var lockPath = dbPath + ".zendavia-migration.lock";
        var stopwatch = Stopwatch.StartNew();

        while (true)
        {
            ct.ThrowIfCancellationRequested();
            try
            {
                return new FileStream(
                    lockPath,
                    FileMode.OpenOrCreate,
                    FileAccess.ReadWrite,
                    FileShare.None);
            }
            catch (IOException ex) when ((ex.HResult & 0xFFFF) is 32 or 33)
            {
                // Only IOExceptions whose low 16 HResult bits are 32 or 33 reach this retry path;
                // any other failure propagates at once.
                if (stopwatch.Elapsed >= MigrationLockTimeout)
                    throw new IOException($"Timed out waiting for the database migration lock: {lockPath}", ex);

                // The last wait is trimmed to the time left: at 14.9 s elapsed it waits 0.1 s, and
                // the next failure throws.
                var remaining = MigrationLockTimeout - stopwatch.Elapsed;
                await Task.Delay(remaining < MigrationLockRetryDelay ? remaining : MigrationLockRetryDelay, ct).ConfigureAwait(false);
            }
        }
    }

    private static async Task RecoverMigrationLockAsync(string dbPath, CancellationToken ct)
    {
        // Pooling is turned off so that disposing the connection closes the database file instead
        // of keeping the connection in a pool.
        var connectionString = new SqliteConnectionStringBuilder
        {
            DataSource = dbPath,
            Pooling = false
        }.ToString();

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(ct).ConfigureAwait(false);

        await using var checkCommand = connection.CreateCommand();
        checkCommand.CommandText = """
SELECT COUNT(*)
FROM sqlite_master
WHERE type = 'table'
  AND name = '__EFMigrationsLock';
""";
        var lockTableExists = Convert.ToInt64(await checkCommand.ExecuteScalarAsync(ct).ConfigureAwait(false));
        // A zero count means the lock table does not exist yet, so there is nothing to clear.
        if (lockTableExists <= 0)
            return;

        await using var cleanupCommand = connection.CreateCommand();
        cleanupCommand.CommandText = "DELETE FROM \"__EFMigrationsLock\";";
        await cleanupCommand.ExecuteNonQueryAsync(ct).ConfigureAwait(false);
    }
}
