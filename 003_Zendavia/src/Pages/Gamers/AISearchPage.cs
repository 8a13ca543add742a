/*
 * Gives the search page static accessors that read and write state on an AISearchViewModel and on
 * its active detailed game. None of them keeps state between calls. Each path comes as a group of
 * methods. A source method returns the object to watch for changes. A getter returns the value
 * paired with a flag saying whether the path could be walked. Writable paths also get a setter.
 * Getters and setters tolerate a null view model or a null active game by returning default or
 * doing nothing, while the game-level source methods read ActiveDetailedGame directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Abstractions;
using Zendavia.Models.Accounts;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Users;
using Zendavia.Shared.Dtos.v1;
using Zendavia.ShellViewModels;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class AISearchPage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    /// Assigns the conversation only when a view model exists. A null view model makes the call a
    /// silent no-op rather than an exception.
    /// </summary>
    private static void SetCurrentConversation(AISearchViewModel viewModel, AIConversation conversation)
    {
        if (viewModel != null)
        {
            viewModel.CurrentConversation = conversation;
        }
    }

    /// <summary>
    /// Returns the view model itself as the object whose changes affect IsAiBusy. GetIsAiBusy and
    /// SetIsAiBusy below work against the same object.
    /// </summary>
    private static object IsAiBusySource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// The second tuple item reports whether the value could be read. A null view model yields
    /// default, which is (false, false). An existing view model with IsAiBusy false yields (false,
    /// true), so callers can tell "no view model" from a real false.
    /// </summary>
    private static ValueTuple<bool, bool> GetIsAiBusy(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.IsAiBusy, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    /// <summary>
    /// Writes straight through to the view model. With no view model the value is dropped and
    /// nothing is reported back.
    /// </summary>
    private static void SetIsAiBusy(AISearchViewModel viewModel, bool value)
    {
        if (viewModel != null)
        {
            viewModel.IsAiBusy = value;
        }
    }

    private static object AiActivatedSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Same shape as GetIsAiBusy: (AiActivated, true) when a view model exists, (false, false)
    /// otherwise.
    /// </summary>
    private static ValueTuple<bool, bool> GetAiActivated(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.AiActivated, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    /// <summary>
    /// Sets AiActivated on the view model. The numbered AiActivated setters further down write the
    /// same property, so any of them changes what every AiActivated getter returns.
    /// </summary>
    private static void SetAiActivated(AISearchViewModel viewModel, bool value)
    {
        if (viewModel != null)
        {
            viewModel.AiActivated = value;
        }
    }

    private static object SearchContentSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// For a string path the fallback default is (null, false). A null first item alone therefore
    /// does not mean SearchContent itself was null; the second item decides.
    /// </summary>
    private static ValueTuple<string, bool> GetSearchContent(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<string, bool>(viewModel.SearchContent, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// Stores the search text on the view model. A null view model ignores the write.
    /// </summary>
    private static void SetSearchContent(AISearchViewModel viewModel, string value)
    {
        if (viewModel != null)
        {
            viewModel.SearchContent = value;
        }
    }

    private static object HoveredAiGameSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Only the view model is null-checked. HoveredAiGame may still be null while the flag is true,
    /// meaning "nothing hovered" rather than "path unavailable".
    /// </summary>
    private static ValueTuple<SearchGame, bool> GetHoveredAiGame(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<SearchGame, bool>(viewModel.HoveredAiGame, true);
        }
        return default(ValueTuple<SearchGame, bool>);
    }

    /// <summary>
    /// Replaces the hovered game. Passing null is forwarded unchanged, which clears the hover state
    /// on the view model.
    /// </summary>
    private static void SetHoveredAiGame(AISearchViewModel viewModel, SearchGame value)
    {
        if (viewModel != null)
        {
            viewModel.HoveredAiGame = value;
        }
    }

    /// <summary>
    /// Second accessor group for AiActivated, with the same reads and writes as GetAiActivated and
    /// SetAiActivated. Each numbered copy is a separate method, so a change to how AiActivated is
    /// read or written has to be repeated in every copy.
    /// </summary>
    private static object AiActivatedSource2(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static ValueTuple<bool, bool> GetAiActivated2(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.AiActivated, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static void SetAiActivated2(AISearchViewModel viewModel, bool value)
    {
        if (viewModel != null)
        {
            viewModel.AiActivated = value;
        }
    }

    /// <summary>
    /// Third AiActivated group, identical in behaviour to the first two.
    /// </summary>
    private static object AiActivatedSource3(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static ValueTuple<bool, bool> GetAiActivated3(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.AiActivated, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static void SetAiActivated3(AISearchViewModel viewModel, bool value)
    {
        if (viewModel != null)
        {
            viewModel.AiActivated = value;
        }
    }

    /// <summary>
    /// AiName has a source and a getter but no setter, so this path can only be read from here.
    /// </summary>
    private static object AiNameSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Returns (AiName, true) for an existing view model and (null, false) without one.
    /// </summary>
    private static ValueTuple<string, bool> GetAiName(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<string, bool>(viewModel.AiName, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// Second accessor group for SearchContent. It reads and writes the same property as
    /// GetSearchContent and SetSearchContent.
    /// </summary>
    private static object SearchContentSource2(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static ValueTuple<string, bool> GetSearchContent2(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<string, bool>(viewModel.SearchContent, true);
        }
        return default(ValueTuple<string, bool>);
    }

    private static void SetSearchContent2(AISearchViewModel viewModel, string value)
    {
        if (viewModel != null)
        {
            viewModel.SearchContent = value;
        }
    }

    private static object HandleSearchCommandSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Hands out the view model's HandleSearchCommand object without invoking it. A null view model
    /// gives (null, false), so no command is available.
    /// </summary>
    private static ValueTuple<IAsyncRelayCommand, bool> GetHandleSearchCommand(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<IAsyncRelayCommand, bool>(viewModel.HandleSearchCommand, true);
        }
        return default(ValueTuple<IAsyncRelayCommand, bool>);
    }

    private static object HasActiveDetailedGameSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// HasActiveDetailedGame is read-only here. No setter exists, so the flag can only change
    /// through the view model itself.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasActiveDetailedGame(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.HasActiveDetailedGame, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object MediaSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Walks two steps with the null-conditional operator: view model, then ActiveDetailedGame. If
    /// either is null the result is (null, false). The active game is held as GameDetails here, so
    /// only GameDetails members are reachable.
    /// </summary>
    private static ValueTuple<ObservableCollection<GameMedium>, bool> GetMedia(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<ObservableCollection<GameMedium>, bool>(gameDetails.Media, true);
        }
        return default(ValueTuple<ObservableCollection<GameMedium>, bool>);
    }

    /// <summary>
    /// Replaces the Media collection on the active game only when both the view model and the
    /// active game exist. Otherwise the new collection is discarded.
    /// </summary>
    private static void SetMedia(AISearchViewModel viewModel, ObservableCollection<GameMedium> value)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            gameDetails.Media = value;
        }
    }

    /// <summary>
    /// Works alongside BackgroundTitleCardGameSource. This one returns the view model and that one
    /// returns its active game, covering both steps of the path.
    /// </summary>
    private static object BackgroundTitleCardSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Dereferences viewModel without a null check, so it expects a non-null view model. A null
    /// active game is passed back as null.
    /// </summary>
    private static object BackgroundTitleCardGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// With a view model but no active game, the null-conditional read stops at ActiveDetailedGame
    /// and the result is (null, false).
    /// </summary>
    private static ValueTuple<string, bool> GetBackgroundTitleCard(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<string, bool>(gameDetails.BackgroundTitleCard, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// Overwrites BackgroundTitleCard on the current active game object in place. Nothing changes
    /// when there is no active game.
    /// </summary>
    private static void SetBackgroundTitleCard(AISearchViewModel viewModel, string value)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            gameDetails.BackgroundTitleCard = value;
        }
    }

    private static object GameNameSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Like the other game-level source methods, this reads ActiveDetailedGame directly and expects
    /// a non-null view model.
    /// </summary>
    private static object GameNameGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    private static ValueTuple<string, bool> GetGameName(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<string, bool>(gameDetails.Name, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// Renames the active game object in place rather than replacing it. The change is lost when
    /// ActiveDetailedGame is later swapped for another object.
    /// </summary>
    private static void SetGameName(AISearchViewModel viewModel, string value)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            gameDetails.Name = value;
        }
    }

    private static object DeveloperNameSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object DeveloperNameGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// DeveloperName is read-only here: a getter with no setter. It returns (null, false) when
    /// either step of the path is null.
    /// </summary>
    private static ValueTuple<string, bool> GetDeveloperName(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<string, bool>(gameDetails.DeveloperName, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// The DeveloperStudio path has a view-model source and an active-game source, shaped like the
    /// other game-level pairs.
    /// </summary>
    private static object DeveloperStudioSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object DeveloperStudioGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Unlike the rest, this getter takes the GamerShellViewModel. It returns that view model's
    /// GoToGameDetailsPageCommand, which takes an INavigableGame argument. A null shell view model
    /// gives (null, false).
    /// </summary>
    private static ValueTuple<IAsyncRelayCommand<INavigableGame>, bool> GetGoToGameDetailsPageCommand(GamerShellViewModel gamerShellViewModel)
    {
        if (gamerShellViewModel != null)
        {
            return new ValueTuple<IAsyncRelayCommand<INavigableGame>, bool>(gamerShellViewModel.GoToGameDetailsPageCommand, true);
        }
        return default(ValueTuple<IAsyncRelayCommand<INavigableGame>, bool>);
    }

    private static object GoToGameDetailsPageCommandSource(GamerShellViewModel gamerShellViewModel)
    {
        return gamerShellViewModel;
    }

    /// <summary>
    /// Returns the active game typed as AiGameDetails. HasGenres, TopGenres, HasTags, HasVibes and
    /// TopVibes are read through that type below.
    /// </summary>
    private static ValueTuple<AiGameDetails, bool> GetActiveDetailedGame(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<AiGameDetails, bool>(viewModel.ActiveDetailedGame, true);
        }
        return default(ValueTuple<AiGameDetails, bool>);
    }

    /// <summary>
    /// Replaces the whole active game. The game-level getters read ActiveDetailedGame afresh on
    /// every call, so their next call sees the new game. Passing null makes them all return their
    /// default pair.
    /// </summary>
    private static void SetActiveDetailedGame(AISearchViewModel viewModel, AiGameDetails value)
    {
        if (viewModel != null)
        {
            viewModel.ActiveDetailedGame = value;
        }
    }

    private static object DescriptionSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Returns (Description, true) only when both the view model and its active game exist.
    /// </summary>
    private static ValueTuple<string, bool> GetDescription(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<string, bool>(gameDetails.Description, true);
        }
        return default(ValueTuple<string, bool>);
    }

    /// <summary>
    /// Edits Description on the current active game. Nothing changes when there is no active game.
    /// </summary>
    private static void SetDescription(AISearchViewModel viewModel, string value)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            gameDetails.Description = value;
        }
    }

    private static object HasGenresSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasGenresGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// HasGenres is read through AiGameDetails rather than GameDetails. Like the other game-level
    /// getters, it yields (false, false) when either step is missing.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasGenres(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasGenres, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object TopGenresSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object TopGenresGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Returns TopGenres as a List of GamingGenreDto, or (null, false) when there is no view model
    /// or no active game.
    /// </summary>
    private static ValueTuple<List<GamingGenreDto>, bool> GetTopGenres(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<List<GamingGenreDto>, bool>(aiGameDetails.TopGenres, true);
        }
        return default(ValueTuple<List<GamingGenreDto>, bool>);
    }

    private static object HasGenresSource2(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasGenresGameSource2(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Same read as GetHasGenres. Both evaluate HasGenres on the same active game object.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasGenres2(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasGenres, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object HasTagsSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasTagsGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// HasTags comes from AiGameDetails. A missing view model or active game gives (false, false).
    /// </summary>
    private static ValueTuple<bool, bool> GetHasTags(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasTags, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object TagsSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object TagsGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Tags is read through GameDetails, while HasTags is read through AiGameDetails. Both point at
    /// the same ActiveDetailedGame object.
    /// </summary>
    private static ValueTuple<List<GamingTagDto>, bool> GetTags(AISearchViewModel viewModel)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            return new ValueTuple<List<GamingTagDto>, bool>(gameDetails.Tags, true);
        }
        return default(ValueTuple<List<GamingTagDto>, bool>);
    }

    /// <summary>
    /// Assigns a new Tags list to the active game. The list is written only when both the view
    /// model and the active game exist.
    /// </summary>
    private static void SetTags(AISearchViewModel viewModel, List<GamingTagDto> value)
    {
        GameDetails gameDetails = viewModel?.ActiveDetailedGame;
        if (gameDetails != null)
        {
            gameDetails.Tags = value;
        }
    }

    private static object HasTagsSource2(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasTagsGameSource2(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Same read as GetHasTags, on the same active game.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasTags2(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasTags, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object HasVibesSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasVibesGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// HasVibes follows the same AiGameDetails path as HasGenres and HasTags.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasVibes(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasVibes, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object TopVibesSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object TopVibesGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Returns TopVibes as a List of GamingVibeDto, or (null, false) when either step of the path
    /// is null.
    /// </summary>
    private static ValueTuple<List<GamingVibeDto>, bool> GetTopVibes(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<List<GamingVibeDto>, bool>(aiGameDetails.TopVibes, true);
        }
        return default(ValueTuple<List<GamingVibeDto>, bool>);
    }

    private static object HasVibesSource2(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    private static object HasVibesGameSource2(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Same read as GetHasVibes. Both methods return identical pairs for the same view model.
    /// </summary>
    private static ValueTuple<bool, bool> GetHasVibes2(AISearchViewModel viewModel)
    {
        AiGameDetails aiGameDetails = viewModel?.ActiveDetailedGame;
        if (aiGameDetails != null)
        {
            return new ValueTuple<bool, bool>(aiGameDetails.HasVibes, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    private static object CloseDetailsCommandSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Offers the active game as a source, even though GetCloseDetailsCommand reads only from the
    /// view model.
    /// </summary>
    private static object CloseDetailsCommandGameSource(AISearchViewModel viewModel)
    {
        return viewModel.ActiveDetailedGame;
    }

    /// <summary>
    /// Returns CloseDetailsCommand, a synchronous IRelayCommand, unlike the asynchronous search and
    /// refresh commands. A null view model gives (null, false).
    /// </summary>
    private static ValueTuple<IRelayCommand, bool> GetCloseDetailsCommand(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<IRelayCommand, bool>(viewModel.CloseDetailsCommand, true);
        }
        return default(ValueTuple<IRelayCommand, bool>);
    }

    private static object RefreshChatCommandSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Returns the asynchronous RefreshChatCommand without running it. A null view model gives
    /// (null, false).
    /// </summary>
    private static ValueTuple<IAsyncRelayCommand, bool> GetRefreshChatCommand(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<IAsyncRelayCommand, bool>(viewModel.RefreshChatCommand, true);
        }
        return default(ValueTuple<IAsyncRelayCommand, bool>);
    }

    private static object AiActivatedSource4(AISearchViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Fourth AiActivated getter. It returns the same pair as the other three for any given view
    /// model.
    /// </summary>
    private static ValueTuple<bool, bool> GetAiActivated4(AISearchViewModel viewModel)
    {
        if (viewModel != null)
        {
            return new ValueTuple<bool, bool>(viewModel.AiActivated, true);
        }
        return default(ValueTuple<bool, bool>);
    }

    /// <summary>
    /// Fourth AiActivated setter. It writes the same property, so every AiActivated getter sees the
    /// new value.
    /// </summary>
    private static void SetAiActivated4(AISearchViewModel viewModel, bool value)
    {
        if (viewModel != null)
        {
            viewModel.AiActivated = value;
        }
    }

    /// <summary>
    /// Returns the view model itself, the root object from which all the view-model paths above
    /// start.
    /// </summary>
    private static object ViewModelSource(AISearchViewModel viewModel)
    {
        return viewModel;
    }
}
