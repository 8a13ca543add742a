/*
 * Tests three pieces of the data layer. The app config loader picks an embedded settings file by
 * environment. The saved-filter mapper round-trips a criteria record. A file-backed SQLite context
 * stores local games with their credit rows. Resources stands in for embedded resources with an
 * in-memory name-to-text map.
 */
using System.Text;
using LormeDor.Core.Data;
using LormeDor.Domain.Models;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Zendavia.Environmental;
using Zendavia.Mappers;
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Tests.Libraries;

public class LormeDorTests
{
    /// <summary>
    /// Gives a fresh UTF-8 stream on each lookup and null for a missing name, which is how a
    /// missing file is signalled to the loader.
    /// </summary>
    private static Func<string, Stream?> Resources(Dictionary<string, string> files) =>
        name => files.TryGetValue(name, out var text) ? new MemoryStream(Encoding.UTF8.GetBytes(text)) : null;

    /// <summary>
    /// The double-dollar raw string keeps single braces as literal JSON, while double braces
    /// interpolate the environment name.
    /// </summary>
    private static string Config(string environment) =>
        $$"""{"deploymentEnvironment":"{{environment}}","apiBaseUrl":"http://127.0.0.1:5000/","webAppRootUrl":"w","appUpdatesUrl":"u"}""";

    [Fact]
    public void App_config_prefers_the_environment_file_and_falls_back_to_the_default()
    {
        var files = new Dictionary<string, string> { ["appsettings.json"] = Config("Production"), ["appsettings.Dev.json"] = Config("Dev") };

        Assert.Equal("Dev", AppConfigLoader.Load(Resources(files), "Dev").DeploymentEnvironment);
        // No appsettings.Staging.json exists, so the default file, marked Production, is used.
        Assert.True(AppConfigLoader.Load(Resources(files), "Staging").IsProduction);
        // With no files and no environment, there is nothing to fall back to.
        Assert.Throws<InvalidOperationException>(() => AppConfigLoader.Load(Resources([]), null));
    }

    [Fact]
    public void Saved_filter_criteria_round_trip_with_defaults()
    {
        // Genres and the platform filter are passed as null to check that the round trip replaces
        // them with defaults: an empty list and a null filter.
        var criteria = new ProfileFilterCriteria(null!, null, null, 4, null!, true, false, false, true, false);

        var dto = ProfileFilterCriteriaMapper.ToV1Dto(null, "Mine", criteria);
        ProfileFilterCriteria back = ProfileFilterCriteriaMapper.ToCriteria(dto);

        Assert.Equal("library", dto.FilterType);
        Assert.Empty(back.Genres);
        Assert.Null(back.PlatformFilter);
        Assert.True(back.Hidden && back.Streamable);
    }

    [Fact]
    public void Local_games_keep_their_credits_and_match_non_ascii_names_case_blind()
    {
        // A real file with a unique name is used because the data must outlive the first context
        // and be read by a second one.
        string path = Path.Combine(Path.GetTempPath(), $"zendavia-{Guid.NewGuid():N}.db");
        var options = new DbContextOptionsBuilder<DataContext>().UseSqlite("Data Source=" + path).Options;
        using (var context = new DataContext(options))
        {
            context.Database.EnsureCreated();
            context.LocalGames.Add(new LocalGame
            {
                Name = "ИГРА",
                Developers = [new LocalGameDeveloper { Name = "Studio", SortOrder = 0 }],
                Publishers = [new LocalGamePublisher { Name = "House", SortOrder = 0 }],
            });
            context.SaveChanges();
        }

        using (var context = new DataContext(options))
        {
            // The lookup lowercases a Cyrillic name, so it only matches if lowercasing in the
            // query covers non-ASCII letters.
            var game = context.LocalGames.Include(g => g.Developers).Single(g => g.Name.ToLower() == "игра");
            Assert.Equal("Studio", game.Developers.Single().Name);

            // Removing the game must also delete its developer and publisher rows, as the two
            // Empty checks require.
            context.LocalGames.Remove(game);
            context.SaveChanges();
            Assert.Empty(context.LocalGamePublishers);
            Assert.Empty(context.LocalGameDevelopers);
        }
        // Pooled connections can keep the database file open, so the pools are cleared before the
        // file is deleted.
        SqliteConnection.ClearAllPools();
        File.Delete(path);
    }
}
