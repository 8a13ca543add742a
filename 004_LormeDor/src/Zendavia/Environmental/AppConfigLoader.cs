/*
 * Loads application settings from embedded JSON resources, trying an environment-specific file
 * first and falling back to the base appsettings.json, which must exist.
 */
using System.Text.Json;

namespace Zendavia.Environmental;

public static class AppConfigLoader
{
    public static AppConfig Load(Func<string, Stream?> openResource, string? selectedEnvironment)
    {
        if (!string.IsNullOrEmpty(selectedEnvironment))
        {
            // For selectedEnvironment "Staging" this opens appsettings.Staging.json. A missing
            // resource, or a document that is literally null, falls through to the base file.
            var environmentConfig = Read(openResource($"appsettings.{selectedEnvironment}.json"));
            if (environmentConfig is not null)
                return environmentConfig;
        }

        return Read(openResource("appsettings.json"))
            ?? throw new InvalidOperationException("Embedded appsettings.json is missing or invalid.");
    }

    private static AppConfig? Read(Stream? stream)
    {
        if (stream is null)
            return null;

        // Disposes the stream that openResource returned, whether deserialization succeeds or
        // throws.
        using (stream)
            return (AppConfig?)JsonSerializer.Deserialize(
                stream,
                typeof(AppConfig),
                AppConfigJsonContext.Default);
    }
}
