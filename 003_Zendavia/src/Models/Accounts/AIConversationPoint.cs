/*
 * Observable model of one turn in an AI conversation. A turn holds prompt or answer text, matching
 * games and external resources. Generated change notifications keep the computed HasData and
 * DisableFocus flags current when Loading, UserPrompt or ShowGameResults change.
 * HasExternalResources is refreshed only when the ExternalResources collection is replaced.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Search.Gamers;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class AIConversationPoint : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisableFocus))]
    private bool userPrompt;

    [ObservableProperty]
    private string text = string.Empty;

    [ObservableProperty]
    private ObservableCollection<SearchGame> data = [];

    /// <summary>
    /// Stays false while Loading, which starts true, even if Data already has games.
    /// </summary>
    [JsonIgnore]
    public bool HasData => Data.Count > 0 && !Loading;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisableFocus))]
    private bool showGameResults;

    [JsonIgnore]
    public bool DisableFocus => UserPrompt || !ShowGameResults;

    public event EventHandler? ShowTextChanged;

    public async Task ScrollToBottom()
    {
        // Waits 150 ms before raising ShowTextChanged, so listeners run only after that delay.
        await Task.Delay(150);
        ShowTextChanged?.Invoke(this, EventArgs.Empty);
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasData))]
    private bool loading = true;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasExternalResources))]
    private ObservableCollection<AIConversationPointExternalResource> externalResources = [];

    [JsonIgnore]
    public bool HasExternalResources => ExternalResources.Count > 0;
}
