/*
 * Keeps the view model's active game and active event game in step with the collection they were
 * chosen from. The page has two static change handlers, one for each item. Each runs only when the
 * page is bound to a HomeViewModel and the matching item is set. Each closes that item's pane,
 * then compares oldValue with the featured, event and kollection-set collections in that order.
 * The first collection that matches decides the item's CollectionIndex.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Stores;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Kollections;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    /// When the guard fails nothing happens. When no collection matches, only the pane is closed
    /// and the index keeps its earlier value.
    /// </summary>
    private static void OnActiveGameChanged(object? bindable, object? oldValue, object? newValue)
    {
        switch (bindable)
        {
            case HomePage
            {
                BindingContext: HomeViewModel
                {
                    ActiveGame: not null
                } a
            }:
                a.ActiveGame.IsPaneOpened = false;
                // Example: if oldValue is FeaturedKollection.Games and the active game is third in
                // it, CollectionIndex becomes 2. The return skips the later checks.
                switch (a)
                {
                    case
                    {
                        FeaturedKollection: not null
                    } when AreEqual(a.FeaturedKollection.Games, oldValue):
                        a.ActiveGame.CollectionIndex = a.FeaturedKollection.Games.IndexOf(a.ActiveGame);
                        return;
                }

                switch (a)
                {
                    case
                    {
                        ActiveEventGame: not null
                    } when AreEqual(a.Events, oldValue):
                        a.ActiveEventGame.CollectionIndex = a.Events.IndexOf(a.ActiveEventGame);
                        return;
                }

                switch (a)
                {
                    case
                    {
                        KollectionSet.Kollection: not null
                    } when AreEqual(a.KollectionSet.Kollection.Games, oldValue):
                        a.ActiveGame.CollectionIndex = a.KollectionSet.Kollection.Games.IndexOf(a.ActiveGame);
                        return;
                }

                break;
        }

        // AreEqual is false when the collection is null, so a missing collection never matches.
        // Otherwise it uses that collection's own Equals.
        static bool AreEqual(object? a, object? b)
        {
            return a?.Equals(b) == true;
        }
    }

    /// <summary>
    /// Follows the same guard, pane closing and match order as OnActiveGameChanged, but for
    /// ActiveEventGame.
    /// </summary>
    private static void OnActiveEventGameChanged(object? bindable, object? oldValue, object? newValue)
    {
        switch (bindable)
        {
            case HomePage
            {
                BindingContext: HomeViewModel
                {
                    ActiveEventGame: not null
                } a
            }:
                a.ActiveEventGame.IsPaneOpened = false;
                switch (a)
                {
                    case
                    {
                        // A match on the featured games sets the index to 0 rather than looking
                        // the game up.
                        FeaturedKollection: not null
                    } when AreEqual(a.FeaturedKollection.Games, oldValue):
                        a.ActiveEventGame.CollectionIndex = 0;
                        return;
                }

                switch (a)
                {
                    case
                    {
                        Events: not null
                    } when AreEqual(a.Events, oldValue):
                        a.ActiveEventGame.CollectionIndex = a.Events.IndexOf(a.ActiveEventGame);
                        return;
                }

                // This is the last check. With no match the switch ends at break and the index is
                // left as it was.
                switch (a)
                {
                    case
                    {
                        KollectionSet.Kollection: not null
                    } when AreEqual(a.KollectionSet.Kollection.Games, oldValue):
                        a.ActiveEventGame.CollectionIndex = a.KollectionSet.Kollection.Games.IndexOf(a.ActiveEventGame);
                        return;
                }

                break;
        }

        static bool AreEqual(object? a, object? b)
        {
            return a?.Equals(b) == true;
        }
    }
}
