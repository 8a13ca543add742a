/*
 * Keeps a saved list of recent gamer searches for the home page and sends new searches to search
 * pages. The list is stored in app preferences as one pipe-separated string. The constructor reads
 * it into RecentQueries, and DoSearchCommand rewrites it, replaces the bound collection and
 * messages each listener in SearchGamers mode. The page also focuses its search box when an
 * ActivateTextSearch action arrives.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Formatting;
using Zendavia.Models.Gamers;
using Zendavia.Models.PageActions;
using Zendavia.Models.PageInformation;
using Zendavia.Services;
using Zendavia.Services.AppState;
using Zendavia.Services.Commands;
using Zendavia.Services.Formatting;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Zendavia.Models.Search.Gamers;
using System;
using System.Linq;
namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    public HomePage()
    {
        this.BindingContext = this;

        RecentQueries = new ObservableCollection<KaiQuery>(
            Preferences.Get("RecentKaiSearches", "")
                .Split('|', StringSplitOptions.RemoveEmptyEntries)
                .Select(
                    a => new KaiQuery
                    {
                        Title = a
                    }
                )
        );

        DoSearchCommand = new AbcCommand<string>(
            query => {
                // The new query goes first. Entries are then trimmed, blanks are dropped,
                // duplicates are removed keeping the first occurrence, and at most 16 are kept.
                // For query "halo" and stored "doom|halo|quake" the result is "halo|doom|quake",
                // so repeating a search moves it to the front.
                var recentQueries = $"{query}|{Preferences.Get("RecentKaiSearches", "")}"
                    .Split('|', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                    .Select(a => a.NullIfEmpty())
                    .NonNull()
                    .Distinct()
                    .Take(16)
                    .ToArray();

                var recentQueriesString = String.Join(
                    '|',
                    recentQueries
                );

                Preferences.Set("RecentKaiSearches", recentQueriesString);

                // The collection is replaced instead of edited, so the RecentQueries setter's
                // change notification is what refreshes the bound list.
                RecentQueries = new ObservableCollection<KaiQuery>(recentQueries.Select(a => new Models.KaiQuery { Title = a }));

                foreach (var listener in PageListener.Listeners)
                {
                    if (listener.PageMode == PageMode.SearchGamers)
                    {
                        // The query is sent as typed, untrimmed, not as the cleaned stored entry.
                        listener.SendMessage(listener.NextMessageTarget, new ObtainKaiQuery(query));
                    }
                }
            });

        InitializeComponent();

        ReceiveActions(
            PageListener,
            PageListener.Ignore<ActivateTextSearch>(
                a => MainThread.BeginInvokeOnMainThread(
                    () => FlyoutSearchTextbox.Focus()
                )
            )
        );
    }

    private ObservableCollection<KaiQuery> _recentQueries;

    [Bindable(true)]
    public ObservableCollection<KaiQuery> RecentQueries
    {
        get => _recentQueries;
        set
        {
            _recentQueries = value;
            OnPropertyChanged();
        }
    }

    public ICommand DoSearchCommand { get; set; }

    #region IPageWithInformation

    private static PageDataActions PageActionData { get; set; } = new()
    {
        PageMode = PageMode.GamersHome,
        Icon = GamePageIcons.Logo,
        Title = StringLiterals.Phrases.KaiTaskIcon,
        Subtitle = StringLiterals.Phrases.MainFlyoutTaskSubtitle,
        IsGlobal = true
    };

    public bool IncludeAdministrativeActions => false;

    public static PageDataActions GetActionData<TSender>(ListenerContainer<TSender> container)
    {
        // Every container gets the same static instance, and the argument is not read.
        return PageActionData;
    }

    #endregion
}
