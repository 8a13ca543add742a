using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

/// <summary>
/// External resources used to contribute to a particular answer.
/// </summary>
public partial class AIConversationPointExternalResource : ZendaviaPresentationObject
{
    [ObservableProperty]
    private string? title;

    /// <summary>
    /// Required link, so it defaults to empty rather than null; title and thumbnail are optional.
    /// </summary>
    [ObservableProperty]
    private string url = string.Empty;

    [ObservableProperty]
    private string? thumbnailUrl;
}
