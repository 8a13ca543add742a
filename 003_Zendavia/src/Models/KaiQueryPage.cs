/*
 * Splits a page's queries into one detached daily query and separate plain and image lists. It
 * also exposes computed, JSON-ignored flags that tell views which sections have content.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
///     The Daily Query detached, plus the Plain and Image queries as separate lists.
/// </summary>
public partial class KaiQueryPage : ZendaviaPresentationObject
{
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasDaily))] [NotifyPropertyChangedFor(nameof(HasPlainOrDaily))]
    private KaiQuery? _dailyQuery;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasPlain))] [NotifyPropertyChangedFor(nameof(HasPlainOrDaily))]
    private ObservableCollection<KaiQuery>? plainQueries;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasImage))]
    private ObservableCollection<KaiQuery>? imageQueries;

    [JsonIgnore] public bool HasDaily => DailyQuery is not null;
    /// <summary>
    /// A null list and an empty list both read as false. The flag is re-announced only when the
    /// property is reassigned, not when items are added to an existing collection.
    /// </summary>
    [JsonIgnore] public bool HasPlain => PlainQueries is { Count: > 0 };
    [JsonIgnore] public bool HasImage => ImageQueries is { Count: > 0 };
    [JsonIgnore] public bool HasPlainOrDaily => HasDaily || HasPlain;
}
