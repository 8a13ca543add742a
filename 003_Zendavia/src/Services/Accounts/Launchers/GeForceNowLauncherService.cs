/*
 * Integrates the locally installed GeForce NOW client as a launcher. It finds the client's
 * executable, starts a game by passing its external id to the client as a URL route argument, and
 * falls back to web pages in the browser. GetLauncherIsInstalled stores the found path in
 * _installPath, and ConfirmLauncherIsInstalled rechecks it before LaunchGame uses it. The service
 * adds no entitlements and no game list of its own; it only marks library sources that carry its
 * internal name as installed. Before each launch, any running client processes are killed and
 * awaited.
 */
using Zendavia.Models.Launchers;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Services.Accounts.Launchers
{
    public sealed class GeForceNowLauncherService : BaseLauncherService<LauncherGame>, IGeForceNowLauncherService
    {
        /// <summary>
        /// Executable path set by GetLauncherIsInstalled; it is null when neither the registry nor
        /// the default per-user folder yields an existing file.
        /// </summary>
        private string? _installPath;

        public GeForceNowLauncherService(
            [FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
            ILogger<GeForceNowLauncherService> logger,
            IBrowserLauncher browserLauncher,
            ILocalLibraryService localLibraryService)
            : base(libraryStore, logger, browserLauncher, localLibraryService)
        {
        }

        public async Task<bool> LaunchGameDirectly(string externalId)
        {
            // Blank or whitespace ids are rejected first, so no client process is killed or
            // started for them.
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return false;
            }

            // Only ExternalId is set on this temporary source, because that is the only field
            // LaunchGame reads.
            var source = new InventoryGameSource { ExternalId = externalId };
            return await LaunchGame(source);
        }

        public override long ProductSourceId => 4;

        public override string ProductSourceInternalName => "GeForceNOW";

        public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements()
        {
            return ValueTask.FromResult(new List<CreateEntitlementDto>());
        }

        public override Task UpdateInventoryGameInstallationStatuses()
        {
            // Every source whose InternalName equals "GeForceNOW" is flagged Installed, whatever
            // the state of local files.
            foreach (var inventoryGameSource in _libraryStore.Games.SelectMany(inventoryGame => inventoryGame.Sources).Where(source => source.InternalName == ProductSourceInternalName))
            {
                inventoryGameSource.InstallStatus = InstallStatus.Installed;
            }

            return Task.CompletedTask;
        }

        public override Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken)
        {
            return Task.CompletedTask;
        }

        protected override bool GetLauncherIsInstalled()
        {
            var uninstallPath = TryGetPathFromUserUninstall();

            // The registry result is preferred; a null result or a missing file falls through to
            // the default location.
            if (!string.IsNullOrEmpty(uninstallPath) && File.Exists(uninstallPath))
            {
                _installPath = uninstallPath;
                return true;
            }

            // Fallback path under the user profile's AppData\Local folder, joined segment by
            // segment.
            Span<string> segments =
            [
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                "AppData",
                "Local",
                "NVIDIA Corporation",
                "GeForceNOW",
                "CEF",
                "GeForceNOW.exe"
            ];

            var expectedPath = Path.Combine(segments);
            if (File.Exists(expectedPath))
            {
                _installPath = expectedPath;
                return true;
            }

            _installPath = null;
            return false;
        }

        [MemberNotNullWhen(true, nameof(_installPath))]
        protected override bool ConfirmLauncherIsInstalled()
        {
            // Rechecks the file in case the executable was removed after detection; File.Exists
            // returns false for a null path.
            return base.ConfirmLauncherIsInstalled() && File.Exists(_installPath);
        }

        protected override Dictionary<string, LauncherGame> GetAllGames()
        {
            return new Dictionary<string, LauncherGame>();
        }

        protected override async ValueTask<bool> LaunchGame(InventoryGameSource source)
        {
            if (!ConfirmLauncherIsInstalled())
            {
                return false;
            }

            // The new client is started only after every old instance has exited.
            await KillGeForceNowIfRunning();

            // Example: an id of "abc 1" gives
            // --url-route="#?launchSource=External&parentGameId=abc%201". Escaping stops the id
            // from splitting the query or the quoted argument. A null id leaves parentGameId
            // empty.
            var commandLine = $"--url-route=\"#?launchSource=External&parentGameId={Uri.EscapeDataString(source.ExternalId ?? string.Empty)}\"";

            var psi = new System.Diagnostics.ProcessStartInfo
            {
                FileName = _installPath,
                Arguments = commandLine,
                WorkingDirectory = Path.GetDirectoryName(_installPath),
                UseShellExecute = true
            };

            System.Diagnostics.Process.Start(psi);

            return true;
        }

        /// <summary>
        /// Opening the store page inside the client takes the same route as launching the game.
        /// </summary>
        protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
        {
            return LaunchGame(source);
        }

        protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
        {
            var uri = new Uri($"https://play.geforcenow.com/games?game-id={source.ExternalId}");
            await _browserLauncher.OpenAsync(uri);

            return true;
        }

        protected override async Task OpenGenericPageInBrowser()
        {
            var uri = new Uri("https://www.nvidia.com/en-us/geforce-now/download/");
            await _browserLauncher.OpenAsync(uri);
        }

        private string? TryGetPathFromUserUninstall()
        {
            using var hkcuRoot = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            using var key = hkcuRoot.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
            if (key is null)
            {
                return null;
            }

            // Uninstall entries are scanned in order. The first entry whose DisplayName contains
            // "GeForce NOW" (ignoring case) and that gives an existing file is used; matching
            // entries with no usable path are skipped.
            foreach (var sub in key.GetSubKeyNames())
            {
                using var ss = key.OpenSubKey(sub);
                if (ss is null)
                {
                    continue;
                }

                var displayName = ss.GetValue("DisplayName") as string;
                if (!string.IsNullOrEmpty(displayName) && displayName.Contains("GeForce NOW", StringComparison.OrdinalIgnoreCase))
                {
                    var installPath = ss.GetValue("ProductHostExeCmd") as string;
                    if (!string.IsNullOrEmpty(installPath) && File.Exists(installPath))
                    {
                        return installPath;
                    }

                    var displayIcon = ss.GetValue("DisplayIcon") as string;
                    if (!string.IsNullOrEmpty(displayIcon))
                    {
                        // DisplayIcon often holds a quoted path followed by an icon index. For
                        // example, "\"D:\\a\\app.exe\",0" splits at the comma to
                        // "\"D:\\a\\app.exe\"", and trimming the quotes leaves D:\a\app.exe.
                        var candidate = displayIcon.Split(',')[0].Trim('"');
                        if (File.Exists(candidate))
                        {
                            return candidate;
                        }
                    }
                }
            }
            return null;
        }

        private async Task KillGeForceNowIfRunning()
        {
            // Kills every matching process before awaiting any, so their exits overlap. With no
            // process running, the empty task list completes at once.
            var processes = System.Diagnostics.Process.GetProcessesByName("GeForceNOW");
            var tasks = new List<Task>();

            foreach (var process in processes)
            {
                process.Kill();
                tasks.Add(process.WaitForExitAsync());
            }

            await Task.WhenAll(tasks);
        }
    }
}
