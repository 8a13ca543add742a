/*
 * Gives each selectable item an observable selected flag, display text and a toggle command whose
 * work is done by a handler that its owner supplies through SetToggleHandler.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using System;
using System.Threading.Tasks;

namespace Zendavia.Models.Selectables;

/// <summary>
/// Abstract selectable item.
/// </summary>
public abstract partial class SelectableItemBase : ZendaviaPresentationObject
{
    #region Properties

    [ObservableProperty]
    public partial bool IsSelected { get; set; }
    public IAsyncRelayCommand ToggleCommand { get; }
    public string? Text { get; init; } = string.Empty;

    private Func<SelectableItemBase, Task>? _toggleHandler;
    #endregion

    #region Ctors

    protected SelectableItemBase()
    {
        ToggleCommand = new AsyncRelayCommand(ToggleAsync);
    }
    #endregion

    #region Methods

    internal void SetToggleHandler(Func<SelectableItemBase, Task> toggleHandler)
    {
        _toggleHandler = toggleHandler;
    }

    private Task ToggleAsync()
    {
        // With no handler set, the toggle finishes at once and leaves IsSelected unchanged. The
        // handler receives this item, so one shared callback can serve many items.
        return _toggleHandler?.Invoke(this) ?? Task.CompletedTask;
    }
    #endregion
}
