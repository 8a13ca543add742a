/*
 * Chat-style search bar control that holds bindable state for an AI conversation and keeps its
 * chat scroll view pinned to the newest text. When a conversation is bound and the control is
 * loaded, the control subscribes to the conversation's point collection and to each point's
 * ShowTextChanged event. Each text change then scrolls ChatScroll to the bottom. Handlers are kept
 * on one conversation at a time, tracked in _attachedConversation, and are removed on unload, when
 * the window goes away, or before another conversation is attached. Tapping a game runs
 * SelectGameCommand, which writes that game into the two-way SelectedGame property.
 */
using System.Collections.Specialized;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Zendavia.Models.Accounts;
using Zendavia.Models.Search.Gamers;
using SimpleToolkit.SimpleShell;
using Image = Microsoft.Maui.Controls.Image;

namespace Zendavia.Controls.CustomControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SearchBarAi
{
    public static readonly BindableProperty AiActivatedProperty
        = BindableProperty.Create(nameof(AiActivated), typeof(bool), typeof(SearchBarAi), false, BindingMode.OneWay);

    public static readonly BindableProperty IsBusyProperty
        = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SearchBarAi), false, BindingMode.OneWay);

    public static readonly BindableProperty SearchContentProperty
        = BindableProperty.Create(nameof(SearchContent), typeof(string), typeof(SearchBarAi), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Two-way. Its change callback moves the event handlers to the new conversation, but only
    /// while the control is loaded.
    /// </summary>
    public static readonly BindableProperty CurrentConversationProperty
        = BindableProperty.Create(nameof(CurrentConversation), typeof(AIConversation), typeof(SearchBarAi), null,
            BindingMode.TwoWay, propertyChanged: OnCurrentConversationChanged);

    public static readonly BindableProperty SelectedGameProperty
        = BindableProperty.Create(nameof(SelectedGame), typeof(SearchGame), typeof(SearchBarAi), null, BindingMode.TwoWay);

    public static readonly BindableProperty SelectGameCommandProperty
        = BindableProperty.Create(nameof(SelectGameCommand), typeof(ICommand), typeof(SearchBarAi), null);

    /// <summary>Run with a reply whose games are all to be shown.</summary>
    public static readonly BindableProperty ViewAllCommandProperty
        = BindableProperty.Create(nameof(ViewAllCommand), typeof(ICommand), typeof(SearchBarAi), null);

    /// <summary>
    /// The conversation whose events this control is handling, or null when none is attached.
    /// Detach reads it so it unsubscribes from the same instance AttachTo subscribed to, even after
    /// CurrentConversation has changed.
    /// </summary>
    private AIConversation _attachedConversation;

    public SearchBarAi()
    {
        InitializeComponent();

        // Set here as the default so item taps in the XAML have a command to bind to. A value
        // bound from outside replaces it.
        SelectGameCommand = new Command<SearchGame>(game =>
        {
            GameClicked(game);
        });

        // Attach to whatever conversation we already have, and tear down on
        // detach so the handlers don't pile up across page visits.
        Loaded += (_, _) => AttachTo(CurrentConversation);
        Unloaded += (_, _) => Detach();
        
        // Losing the window also tears down the subscriptions. If Unloaded already ran, Detach
        // returns at once because _attachedConversation is null.
        PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Window) && Window == null)
            {
                Detach();
            }
        };
    }

    public bool AiActivated
    {
        get => (bool)GetValue(AiActivatedProperty);
        set => SetValue(AiActivatedProperty, value);
    }

    public bool IsBusy
    {
        get => (bool)GetValue(IsBusyProperty);
        set => SetValue(IsBusyProperty, value);
    }

    public string SearchContent
    {
        get => (string)GetValue(SearchContentProperty);
        set => SetValue(SearchContentProperty, value);
    }

    public AIConversation CurrentConversation
    {
        get => (AIConversation)GetValue(CurrentConversationProperty);
        set => SetValue(CurrentConversationProperty, value);
    }

    public SearchGame SelectedGame
    {
        get => (SearchGame)GetValue(SelectedGameProperty);
        set => SetValue(SelectedGameProperty, value);
    }

    public ICommand SelectGameCommand
    {
        get => (ICommand)GetValue(SelectGameCommandProperty);
        set => SetValue(SelectGameCommandProperty, value);
    }

    public ICommand ViewAllCommand
    {
        get => (ICommand)GetValue(ViewAllCommandProperty);
        set => SetValue(ViewAllCommandProperty, value);
    }

    private static void OnCurrentConversationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (SearchBarAi)bindable;
        // Before load nothing is attached here; the Loaded handler attaches CurrentConversation
        // later. A null new value only detaches the old conversation.
        if (control.IsLoaded)
        {
            control.AttachTo(newValue as AIConversation);
        }
    }

    private void AttachTo(AIConversation conversation)
    {
        // Detaching first means that running AttachTo again for the same conversation does not add
        // every handler a second time.
        Detach();

        if (conversation is null)
        {
            return;
        }

        conversation.AIConversationPoints.CollectionChanged += OnConversationPointsChanged;
        foreach (var point in conversation.AIConversationPoints)
        {
            point.ShowTextChanged += OnSearchTextChanged;
        }

        // Stored only after subscribing, so attaching to null leaves nothing recorded.
        _attachedConversation = conversation;
    }

    private void Detach()
    {
        if (_attachedConversation is null)
        {
            return;
        }

        // Only points still in the collection are unsubscribed here; points removed earlier
        // already lost their handler in OnConversationPointsChanged.
        _attachedConversation.AIConversationPoints.CollectionChanged -= OnConversationPointsChanged;
        foreach (var point in _attachedConversation.AIConversationPoints)
        {
            point.ShowTextChanged -= OnSearchTextChanged;
        }

        _attachedConversation = null;
    }

    private void OnConversationPointsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Newly added points need the same subscription as the existing ones.
        if (e.OldItems is not null)
        {
            // Removed points lose their handler, so they no longer scroll this control and no
            // longer hold a reference to it through the event.
            foreach (var point in e.OldItems.OfType<AIConversationPoint>())
            {
                point.ShowTextChanged -= OnSearchTextChanged;
            }
        }

        if (e.NewItems is not null)
        {
            foreach (var point in e.NewItems.OfType<AIConversationPoint>())
            {
                point.ShowTextChanged += OnSearchTextChanged;
            }
        }
    }

    private void OnSearchTextChanged(object sender, EventArgs e)
    {
        ScrollToBottom();
    }

    private void ScrollToBottom()
    {
        // Scrolls vertically to the full content height, with animation. The task is not awaited,
        // and SafeFireAndForget keeps any exception from reaching this caller.
        ChatScroll.ScrollToAsync(0, ChatScroll.ContentSize.Height, true).SafeFireAndForget();
    }

    private void GameClicked(SearchGame game)
    {
        // SelectedGame is two-way, so the tapped game flows back to the bound source.
        SelectedGame = game;
    }
}
