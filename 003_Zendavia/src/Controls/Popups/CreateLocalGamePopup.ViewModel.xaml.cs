/*
 * Backs a popup that collects a name and a file path for a local game and reports the result
 * through the RequestClose event. CanSave is re-raised whenever either value changes and is true
 * only when both are set. Save sends a request; Cancel sends null instead.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Accounts;
using Zendavia.Shared.Enums.Filters;
using Microsoft.Maui.Storage;

namespace Zendavia.Controls.Popups;

public partial class CreateLocalGamePopupViewModel : ObservableObject
{
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanSave))]
    public partial string? Name { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanSave))]
    public partial string? FilePath { get; set; }

    public bool CanSave => Name != null && FilePath != null;

    public event Action<LocalGameCreateRequest>? RequestClose;

    [RelayCommand]
    private async Task SelectFile()
    {
        var result = await FilePicker.PickAsync();
        // A null pick result sets FilePath back to null, which also turns CanSave off.
        FilePath = result?.FullPath;
    }

    [RelayCommand]
    private void Cancel()
    {
        RequestClose?.Invoke(null!);
    }

    [RelayCommand]
    private void Save()
    {
        if (Name == null || FilePath == null)
            return;
        RequestClose?.Invoke(new LocalGameCreateRequest(Name, FilePath, UnflaggedGamePlatformType.Steam));
    }
}
