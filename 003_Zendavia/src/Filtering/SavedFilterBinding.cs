/*
 * Wraps a saved filter DTO with its apply and delete commands and a selection flag for UI binding,
 * plus event args carrying an action key.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Filtering;

public partial class SavedFilterBinding(
    AccountGameFilterDto filter,
    IRelayCommand mainCommand,
    IAsyncRelayCommand deleteCommand) : ObservableObject
{
    public AccountGameFilterDto Filter { get; set; } = filter;
    public IRelayCommand MainCommand { get; set; } = mainCommand;
    public IAsyncRelayCommand DeleteCommand { get; set; } = deleteCommand;

    /// <summary>
    /// The toolkit source generator supplies the body, raising property-change notifications when
    /// the value changes.
    /// </summary>
    [ObservableProperty] public partial bool IsSelected { get; set; }
}

public class SectionActionCompletedEventArgs(string actionKey) : EventArgs
{
    public string ActionKey { get; } = actionKey;
}
