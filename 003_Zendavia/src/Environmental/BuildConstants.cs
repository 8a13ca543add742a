/*
 * Loads the app configuration once, on first use of the class, from this assembly's embedded
 * resources, and exposes its values as static read-only properties.
 */
using System.Reflection;

namespace Zendavia.Environmental;

public static class BuildConstants
{
    private static readonly AppConfig _config = AppConfigLoader.Load(
        typeof(BuildConstants).Assembly.GetManifestResourceStream,
        SelectedEnvironment
    );

    public static string DeploymentEnvironment => _config.DeploymentEnvironment;
    public static string ApiBaseUrl => _config.ApiBaseUrl;
    public static string WebAppRootUrl => _config.WebAppRootUrl;
    public static string AppUpdatesUrl => _config.AppUpdatesUrl;
    public static bool EnableFeatureFlagPage => _config.EnableFeatureFlagPage;

    /// <summary>
    /// Read once from the assembly metadata; if there is no BugsnagApiKey entry, the key is an
    /// empty string.
    /// </summary>
    private static readonly string _bugsnagApiKey = typeof(BuildConstants).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>()
        .FirstOrDefault(a => a.Key == "BugsnagApiKey")
        ?.Value ?? string.Empty;
    public static string BugsnagApiKey => _bugsnagApiKey;
    public static bool IsProduction => _config.IsProduction;
    internal static AppConfig Config => _config;

    /// <summary>
    /// This is always null, so the loader never receives an explicit environment name.
    /// </summary>
    private static string? SelectedEnvironment => null;

}
