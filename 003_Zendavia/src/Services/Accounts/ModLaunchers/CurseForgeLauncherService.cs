using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.ModLaunchers;

public class CurseForgeLauncherService : ICurseForgeLauncherService
{
    private const string CURSEFORGE_SCHEME = "curseforge";
    private static readonly Uri DownloadUri = new("https://www.curseforge.com/download/app");

    // A registered handler only counts when its executable still exists, since the registry can point at an application which has since been removed.
    private const string PROTOCOL_KEY = $@"{CURSEFORGE_SCHEME}";
    private const string COMMAND_KEY = $@"{PROTOCOL_KEY}\shell\open\command";

    // CurseForge can also be installed as an Overwolf app, so the known install locations include Overwolf's packages cache.
    private const string OVERWOLF_APP_ID = "cchhcaiapeikjbdbpfplgmpobbcdkdaphclbmkbj";
    private static readonly string LocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    // When the curseforge:// scheme isn't registered, a known install is launched directly and the install URL is handed to it as arguments.
    // Each entry says how to turn the install URL into that install's command-line arguments.
    private static readonly KnownInstall[] KnownInstalls =
    [
        new(Flavor: "Standalone", ExePath: Path.Combine(LocalAppData, "Programs", "CurseForge Windows", "CurseForge.exe"),
            BuildArguments: url => [url]),
        new(Flavor: "Overwolf", ExePath: Path.Combine(LocalAppData, "Overwolf", "PackagesCache", OVERWOLF_APP_ID, "CurseForge.exe"),
            BuildArguments: url => ["-launchapp", OVERWOLF_APP_ID, "--origin=urlscheme", $"--parameters={url}"])
    ];

    protected readonly ILogger<CurseForgeLauncherService> _logger;
    private readonly LormeDor.Core.Services.IBrowserLauncher _browserLauncher;
    private bool? _launcherIsInstalled;

    public CurseForgeLauncherService(ILogger<CurseForgeLauncherService> logger,
        LormeDor.Core.Services.IBrowserLauncher browserLauncher)
    {
        _logger = logger;
        _browserLauncher = browserLauncher;
    }

    /// <summary>
    /// Only the first read probes the registry and disk; later reads return the cached result until
    /// RefreshLauncherIsInstalled runs again.
    /// </summary>
    public bool LauncherIsInstalled => _launcherIsInstalled ?? RefreshLauncherIsInstalled();

    /// <summary>
    /// Any failure while probing counts as not installed, and the result is cached either way so
    /// LauncherIsInstalled reflects the latest check.
    /// </summary>
    public bool RefreshLauncherIsInstalled()
    {
        bool isInstalled;
        try
        {
            isInstalled = GetLauncherIsInstalled();
        }
        catch (Exception e)
        {
            _logger.LogWarning(e, "Failed to check whether the CurseForge app is installed");
            isInstalled = false;
        }

        _launcherIsInstalled = isInstalled;
        return isInstalled;
    }

    public async ValueTask InstallMod(string installUrl, string? modPageUrl = null)
    {
        // Re-checked on every install rather than trusting the cache, since the app may have been
        // installed or removed since the last check.
        if (RefreshLauncherIsInstalled())
        {
            // A failed launch is caught and logged so the browser fallbacks below still run.
            if (TryLaunchInstall(installUrl))
            {
                return;
            }

            // Launching the URL failed, so open the mod page in the browser; if that fails too, fall through to the download page.
            if (TryGetWebUri(modPageUrl, out var modPageUri) && await TryOpenInBrowser(modPageUri))
            {
                return;
            }
        }

        // Reached when the app isn't installed, or when both the launch and the mod-page fallback
        // failed; the download page lets the user get the app.
        await TryOpenInBrowser(DownloadUri);
    }

    /// <summary>
    /// Either a registered handler with an existing executable or an executable at a known install
    /// path counts as installed.
    /// </summary>
    protected virtual bool GetLauncherIsInstalled()
    {
        return HasRegisteredHandler() || FindKnownInstall() != null;
    }

    protected virtual void LaunchInstall(string installUrl)
    {
        // The curseforge:// scheme is registered, so the URL is opened through the shell.
        if (HasRegisteredHandler())
        {
            using var process = Process.Start(new ProcessStartInfo(installUrl) { UseShellExecute = true });
            return;
        }

        // No handler registered, but a known install was found; launch it directly with the URL passed in the form that install flavor expects (see the KnownInstall record).
        var install = FindKnownInstall()
                      ?? throw new InvalidOperationException("CurseForge isn't registered and no known install was found");

        _logger.LogInformation("curseforge:// isn't registered; launching the {Flavor} install directly from {ExePath}", install.Flavor, install.ExePath);

        // ArgumentList quotes each argument separately, so an install URL containing spaces or
        // quotes reaches the process as a single argument.
        var startInfo = new ProcessStartInfo(install.ExePath) { UseShellExecute = false };

        foreach (var argument in install.BuildArguments(installUrl))
        {
            startInfo.ArgumentList.Add(argument);
        }

        using var directProcess = Process.Start(startInfo);
    }

    private bool TryLaunchInstall(string installUrl)
    {
        if (!IsCurseForgeUrl(installUrl))
        {
            _logger.LogWarning("Refusing to launch non-CurseForge install URL '{InstallUrl}'", installUrl);
            return false;
        }

        try
        {
            LaunchInstall(installUrl);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to launch CurseForge install URL '{InstallUrl}'", installUrl);
            return false;
        }
    }

    /// <summary>
    /// Both a false result from the launcher and an exception count as failure, so the caller can
    /// move on to the next fallback.
    /// </summary>
    private async ValueTask<bool> TryOpenInBrowser(Uri uri)
    {
        try
        {
            if (await _browserLauncher.OpenAsync(uri))
            {
                return true;
            }

            _logger.LogWarning("Browser launcher couldn't open '{Uri}'", uri);
            return false;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to open '{Uri}' in the browser", uri);
            return false;
        }
    }

    private bool HasRegisteredHandler()
    {
        // Windows treats a class key as a URL scheme only when it has a "URL Protocol" value; its
        // content doesn't matter, only its presence.
        using var protocolKey = Registry.ClassesRoot.OpenSubKey(CURSEFORGE_SCHEME);
        if (protocolKey?.GetValue("URL Protocol") is null)
        {
            return false;
        }

        using var commandKey = Registry.ClassesRoot.OpenSubKey(COMMAND_KEY);
        // GetValue(null) reads the key's default value, which holds the command line used to open
        // the URL.
        if (commandKey?.GetValue(null) is not string command)
        {
            return false;
        }

        var executable = GetExecutablePath(command);
        if (executable is null || !File.Exists(executable))
        {
            _logger.LogDebug("CurseForge protocol handler points to a missing executable: {Command}", command);
            return false;
        }

        return true;
    }

    private static KnownInstall? FindKnownInstall()
    {
        // The first existing entry wins, so Standalone is preferred over Overwolf when both are
        // installed.
        return KnownInstalls.FirstOrDefault(i => File.Exists(i.ExePath));
    }

    /// <summary>
    /// An install of CurseForge that can be launched directly.
    /// </summary>
    /// <remarks>
    /// The install URL's handling differs per flavor. Standalone CurseForge takes it as a plain argument.
    /// The Overwolf flavor passes it through Overwolf's app launch arguments.
    /// </remarks>
    /// <param name="Flavor">Which install flavor this is (used for logging).</param>
    /// <param name="ExePath">Absolute path of the executable.</param>
    /// <param name="BuildArguments">Turns the install URL into the process's command-line arguments.</param>
    private sealed record KnownInstall(string Flavor, string ExePath, Func<string, IEnumerable<string>> BuildArguments);

    private static bool IsCurseForgeUrl([NotNullWhen(true)] string? value)
    {
        return !string.IsNullOrWhiteSpace(value)
               && Uri.TryCreate(value, UriKind.Absolute, out var uri)
               && string.Equals(uri.Scheme, CURSEFORGE_SCHEME, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Only http and https are accepted, so a null, relative or other-scheme mod page URL leads to
    /// the download page instead.
    /// </summary>
    private static bool TryGetWebUri(string? value, [NotNullWhen(true)] out Uri? uri)
    {
        uri = null;
        return !string.IsNullOrWhiteSpace(value)
               && Uri.TryCreate(value, UriKind.Absolute, out uri)
               && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    /// <summary>
    /// Pulls the executable path out of a registry shell command string. Everything in <paramref name="command"/> after it (and the quoting) is arguments.
    /// </summary>
    public static string? GetExecutablePath(string command)
    {
        command = command.Trim();

        // A quoted path may contain spaces; "\"C:\\A B\\CurseForge.exe\" \"%1\"" gives C:\A
        // B\CurseForge.exe. A lone or empty pair of quotes gives null.
        if (command.StartsWith('"'))
        {
            var closingQuote = command.IndexOf('"', 1);
            return closingQuote > 1 ? command[1..closingQuote] : null;
        }

        // An unquoted command is cut right after the first ".exe"; "C:\\CF\\CurseForge.exe %1"
        // gives C:\CF\CurseForge.exe. A command starting with ".exe" or lacking it gives null.
        var extensionIndex = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        return extensionIndex > 0 ? command[..(extensionIndex + 4)] : null;
    }
}
