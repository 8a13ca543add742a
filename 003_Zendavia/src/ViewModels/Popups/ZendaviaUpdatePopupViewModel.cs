/*
 * Runs an in-app update inside a popup. Applying query attributes starts Update, which checks for
 * a pending update, downloads it while reporting percent progress, then applies it and restarts.
 * With no pending update the popup asks to close through SignalClosing. Failures count toward a
 * limit of three; below it the retry command is enabled, and on the third failure the popup closes
 * and navigation goes to the login page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ViewModels.Popups;

public partial class ZendaviaUpdatePopupViewModel : ZendaviaViewModel, IQueryAttributable
{
    public event Action? SignalClosing;

    private readonly IUpdateService _updateService;
    private readonly INavigationService _navigation;

    public ZendaviaUpdatePopupViewModel(
        ViewModelDeps deps,
        IUpdateService updateService,
        INavigationService navigation) : base(deps)
    {
        _updateService = updateService;
        _navigation = navigation;

        CurrentVersion = _updateService.CurrentVersion;
        UpdateVersion = _updateService.AvailableVersion;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsUpdating is copied only when the key is present and holds a bool; Update then sets it
        // to true regardless.
        if (query.TryGetValue(nameof(IsUpdating), out var isUpdating) && isUpdating is bool value)
            IsUpdating = value;
        _ = Update();
    }

    [ObservableProperty] private bool isUpdating;
    [ObservableProperty] private bool isDownloading;
    [ObservableProperty] private bool updateFailed;
    /// <summary>
    /// Changing this flag re-queries the retry command, so its button is enabled only while a retry
    /// is allowed.
    /// </summary>
    [NotifyCanExecuteChangedFor(nameof(RetryUpdateCommand))]
    [ObservableProperty] private bool canRetryUpdate;
    [ObservableProperty] private ProgressTracker progressTracker = new();
    [ObservableProperty] private string displayInformation = string.Empty;

    [NotifyPropertyChangedFor(nameof(CurrentVersionString))]
    [ObservableProperty] private string currentVersion = AppInfo.VersionString;

    public string CurrentVersionString => string.Format(Strings.Common_Misc_CurrentVersionFmt, CurrentVersion);

    [NotifyPropertyChangedFor(nameof(UpdateVersionString))]
    [ObservableProperty] private string updateVersion = AppInfo.VersionString;

    /// <summary>
    /// Falls back to the unknown-version text when the update version is null.
    /// </summary>
    public string UpdateVersionString => UpdateVersion != null
        ? string.Format(Strings.Common_Misc_UpdateVersionFmt, UpdateVersion)
        : Strings.Common_Misc_UpdateVersionUnknown;

    /// <summary>
    /// Counts failed Update runs for the life of this instance; nothing here resets it after a
    /// failure.
    /// </summary>
    private int _updateRetryAttempts;
    private const int MaxRetryAttempts = 3;

    [RelayCommand]
    private async Task Update()
    {
        IsUpdating = true;
        IsDownloading = false;
        UpdateFailed = false;
        CanRetryUpdate = false;

        try
        {
            if (!_updateService.HasUpdate())
            {
                SignalClosing?.Invoke();
                return;
            }

            DisplayInformation = string.Format(Strings.Common_Popup_Update_UpdatingToFmt, UpdateVersion);
            IsDownloading = true;

            ProgressTracker.Current = 0;
            ProgressTracker.Maximum = 100;

            await _updateService.DownloadUpdatesAsync(percent =>
            {
                // Progress values change bound properties, so they are applied on the main thread;
                // the callback does not wait for that work.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    ProgressTracker.Current = percent;
                    DisplayInformation = string.Format(Strings.Common_Popup_Update_DownloadPercentFmt, percent);
                    await Task.Yield();
                });
            });

            DisplayInformation = Strings.Common_Popup_Update_RestartForUpdate;
            // The one-second pause lets the restart message show before ApplyUpdatesAndRestart
            // runs.
            await Task.Delay(1000);
            _updateService.ApplyUpdatesAndRestart(new[] { "--update-applied" });
        }
        catch (Exception)
        {
            _updateRetryAttempts++;
            // Example: the first and second failures raise the count to 1 and 2 and enable retry;
            // the third reaches MaxRetryAttempts and ends the flow.
            if (_updateRetryAttempts >= MaxRetryAttempts)
            {
                DisplayInformation = Strings.Common_Popup_UpdateFailedMultiple;
                await Task.Delay(500);
                SignalClosing?.Invoke();
                await NavigateToLoginPage();
                return;
            }

            UpdateFailed = true;
            CanRetryUpdate = true;
            DisplayInformation = Strings.Common_Popup_Update_UpdatingFailed;
        }
    }

    [RelayCommand(CanExecute = nameof(CanRetryUpdate))]
    private async Task RetryUpdate()
    {
        // Disabling first stops repeated taps from starting overlapping runs before Update resets
        // the flags.
        CanRetryUpdate = false;
        await Update();
    }

    private async Task NavigateToLoginPage()
    {
        await _navigation.GoToPageAsync(-1L, "LoginPage",
            NavigationPageName.Untracked, true, new Dictionary<string, object>(), false, false, false);
    }
}
