/*
 * Hosts the AI chat area: it exposes bindable properties and keeps the chat scrolled to its newest
 * text. When CurrentConversation changes, the view moves its collection-change subscription from
 * the old conversation's points to the new one. As points are added to or removed from that
 * collection, each point's ShowTextChanged event is hooked or unhooked. Every ShowTextChanged then
 * scrolls ChatScroll to the bottom.
 */
using AsyncAwaitBestPractices;
using Zendavia.Models.Accounts;
using System;

namespace Zendavia.Controls.CustomControls;

using System.Collections.Specialized;

using Microsoft.Maui.Controls;

public partial class GameDetailsAI : ContentView
{
    /// <summary>
    /// AiActivated, IsBusy and SearchContent default to two-way binding, so values set inside the
    /// control flow back to the bound source.
    /// </summary>
    public static readonly BindableProperty AiActivatedProperty = BindableProperty.Create(
        nameof(AiActivated),
        typeof(bool),
        typeof(GameDetailsAI),
        false,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(
        nameof(IsBusy),
        typeof(bool),
        typeof(GameDetailsAI),
        false,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty SearchContentProperty = BindableProperty.Create(
        nameof(SearchContent),
        typeof(string),
        typeof(GameDetailsAI),
        string.Empty,
        BindingMode.TwoWay
    );

    /// <summary>
    /// One-way, with a change callback that moves the collection subscription to the newly assigned
    /// conversation.
    /// </summary>
    public static readonly BindableProperty CurrentConversationProperty = BindableProperty.Create(
        nameof(CurrentConversation),
        typeof(AIConversation),
        typeof(GameDetailsAI),
        default(AIConversation),
        BindingMode.OneWay,
        propertyChanged: OnCurrentConversationChanged
    );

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

    public AIConversation? CurrentConversation
    {
        get => (AIConversation?)GetValue(CurrentConversationProperty);
        set => SetValue(CurrentConversationProperty, value);
    }
    
    public GameDetailsAI()
    {
        InitializeComponent();
    }

    private static void OnCurrentConversationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        GameDetailsAI self = (GameDetailsAI)bindable;

        // Detaching from the old collection first stops a replaced conversation from still driving
        // scrolls here; a collection without INotifyCollectionChanged is simply not watched.
        if (oldValue is AIConversation oldConversation && oldConversation.AIConversationPoints is INotifyCollectionChanged oldNotify)
        {
            oldNotify.CollectionChanged -= self.OnConversationPointsChanged;
        }

        if (newValue is AIConversation newConversation && newConversation.AIConversationPoints is INotifyCollectionChanged newNotify)
        {
            newNotify.CollectionChanged += self.OnConversationPointsChanged;
        }
    }

    /// <summary>
    /// Mirrors collection edits onto per-point subscriptions: removed points lose the handler and
    /// added points gain it, and items that are not AIConversationPoint are ignored.
    /// </summary>
    private void OnConversationPointsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems is not null)
        {
            foreach (object item in e.OldItems)
            {
                if (item is AIConversationPoint point)
                {
                    point.ShowTextChanged -= OnSearchTextChanged;
                }
            }
        }

        if (e.NewItems is not null)
        {
            foreach (object item in e.NewItems)
            {
                if (item is AIConversationPoint point)
                {
                    point.ShowTextChanged += OnSearchTextChanged;
                }
            }
        }
    }

    private void OnSearchTextChanged(object? sender, EventArgs e)
    {
        ScrollToBottom();
    }

    private void ScrollToBottom()
    {
        // Scrolling to the full content height with animation brings the last message into view;
        // SafeFireAndForget lets the event handler return without awaiting the scroll.
        ChatScroll.ScrollToAsync(0, ChatScroll.ContentSize.Height, true)
            .SafeFireAndForget();
    }
}
