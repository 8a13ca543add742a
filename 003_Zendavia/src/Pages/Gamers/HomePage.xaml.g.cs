#pragma warning disable CS0105
#pragma warning disable XFOBS0002
namespace Zendavia.Pages.Gamers;

public partial class HomePage : global::Zendavia.Controls.Layout.CoreContentPage, global::Zendavia.Models.PageInformation.IPageWithInformation
{
    private static global::System.ValueTuple<bool, bool> GetIsFeaturedFocused1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsFeaturedFocused, true) : default;

    private static object GetIsFeaturedFocusedSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;
    
    private static global::System.ValueTuple<string, bool> GetActiveGameBackground(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ActiveGame is { } game ? (game.Background, true) : default;

    private static object GetActiveGameBackgroundSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;
    
    private static object GetActiveGameBackgroundActiveGame(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ActiveGame;
    
    private static global::System.ValueTuple<bool, bool> GetHasZendaviaPlus1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.HasZendaviaPlus, true) : default;

    private static void SetHasZendaviaPlus1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, bool value)
    {
        if (viewModel is { } vm)
        {
            vm.HasZendaviaPlus = value;
        }
    }

    private static object GetHasZendaviaPlusSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsFeaturedFocused2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsFeaturedFocused, true) : default;
    
    private static object GetIsFeaturedFocusedSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::Microsoft.Maui.Graphics.Color, bool> GetKollectionSetBackgroundColor(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.KollectionSet is { } kollectionSet ? (kollectionSet.BackgroundColorDisplay, true) : default;

    private static object GetKollectionSetBackgroundColorSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetKollectionSetBackgroundColorKollectionSet(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.KollectionSet;
    
    private static global::System.ValueTuple<bool, bool> GetIsEventFocused1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsEventFocused, true) : default;

    private static object GetIsEventFocusedSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsSuggestedFocused1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsSuggestedFocused, true) : default;
    
    private static object GetIsSuggestedFocusedSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsRecentFocused1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsRecentFocused, true) : default;
    
    private static object GetIsRecentFocusedSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsAppFocused1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsAppFocused, true) : default;
    
    private static object GetIsAppFocusedSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IRelayCommand<int>, bool> GetChangeSectionCommand1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ChangeSectionCommand, true) : default;

    private static object GetChangeSectionCommandSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsFeaturedFocused3(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsFeaturedFocused, true) : default;
    
    private static object GetIsFeaturedFocusedSource3(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IRelayCommand<int>, bool> GetChangeSectionCommand2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ChangeSectionCommand, true) : default;

    private static object GetChangeSectionCommandSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetEventActive(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.EventActive, true) : default;

    private static object GetEventActiveSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsEventFocused2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsEventFocused, true) : default;
    
    private static object GetIsEventFocusedSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IRelayCommand<int>, bool> GetChangeSectionCommand3(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ChangeSectionCommand, true) : default;

    private static object GetChangeSectionCommandSource3(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsSuggestedFocused2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsSuggestedFocused, true) : default;

    private static object GetIsSuggestedFocusedSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IRelayCommand<int>, bool> GetChangeSectionCommand4(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ChangeSectionCommand, true) : default;

    private static object GetChangeSectionCommandSource4(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsRecentFocused2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsRecentFocused, true) : default;
    
    private static object GetIsRecentFocusedSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IRelayCommand<int>, bool> GetChangeSectionCommand5(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ChangeSectionCommand, true) : default;
    
    private static object GetChangeSectionCommandSource5(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsAppFocused2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsAppFocused, true) : default;
    
    private static object GetIsAppFocusedSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetHasZendaviaPlus2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.HasZendaviaPlus, true) : default;

    private static void SetHasZendaviaPlus2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, bool value)
    {
        if (viewModel is { } vm)
        {
            vm.HasZendaviaPlus = value;
        }
    }

    private static object GetHasZendaviaPlusSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetIsFeaturedFocused4(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.IsFeaturedFocused, true) : default;

    private static object GetIsFeaturedFocusedSource4(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;
    
    private static global::System.ValueTuple<string, bool> GetZendaviaPlusKollectionName(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ZendaviaPlusKollection is { } kollection ? (kollection.Name, true) : default;

    private static object GetZendaviaPlusKollectionNameSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetZendaviaPlusKollectionNameKollection(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ZendaviaPlusKollection;
    
    private static global::System.ValueTuple<string, bool> GetActiveGameName(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ActiveGame is { } game ? (game.Name, true) : default;

    private static object GetActiveGameNameSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetActiveGameNameActiveGame(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ActiveGame;
    
    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<long>, bool> GetNavigateToGameDetailsPageCommand(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.NavigateToGameDetailsPageCommand, true) : default;

    private static object GetNavigateToGameDetailsPageCommandSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<long, bool> GetActiveGameId(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ActiveGame is { } game ? (game.Id, true) : default;

    private static object GetActiveGameIdSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetActiveGameIdActiveGame(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ActiveGame;
    
    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool> GetNavigateToQuarorioUrlCommand(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.NavigateToQuarorioUrlCommand, true) : default;
    
    private static object GetNavigateToQuarorioUrlCommandSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetActiveGameHasQuarorioLink1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ActiveGame is { } game ? (game.HasQuarorioLink, true) : default;
    
    private static object GetActiveGameHasQuarorioLinkSource1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetActiveGameHasQuarorioLinkActiveGame1(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ActiveGame;
    
    private static global::System.ValueTuple<bool, bool> GetActiveGameHasQuarorioLink2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ActiveGame is { } game ? (game.HasQuarorioLink, true) : default;

    private static object GetActiveGameHasQuarorioLinkSource2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetActiveGameHasQuarorioLinkActiveGame2(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ActiveGame;
    
    private static global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel>, bool> GetZendaviaPlusKollectionGames(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm && vm.ZendaviaPlusKollection is { } kollection ? (kollection.Games, true) : default;

    private static object GetZendaviaPlusKollectionGamesSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static object GetZendaviaPlusKollectionGamesKollection(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel.ZendaviaPlusKollection;
    
    private static global::System.ValueTuple<global::Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel, bool> GetActiveGame(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.ActiveGame, true) : default;

    private static void SetActiveGame(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, global::Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel value)
    {
        if (viewModel is { } vm)
        {
            vm.ActiveGame = value;
        }
    }

    private static object GetActiveGameSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<bool>, bool> GetFeaturedGameActiveStates(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.FeaturedGameActiveStates, true) : default;

    private static void SetFeaturedGameActiveStates(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, global::System.Collections.ObjectModel.ObservableCollection<bool> value)
    {
        if (viewModel is { } vm)
        {
            vm.FeaturedGameActiveStates = value;
        }
    }

    private static object GetFeaturedGameActiveStatesSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<bool, bool> GetHasKaiAccess(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.HasKaiAccess, true) : default;

    private static void SetHasKaiAccess(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, bool value)
    {
        if (viewModel is { } vm)
        {
            vm.HasKaiAccess = value;
        }
    }

    private static object GetHasKaiAccessSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<string, bool> GetAiName(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.AiName, true) : default;
    
    private static object GetAiNameSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<string, bool> GetSearchContent(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.SearchContent, true) : default;

    private static void SetSearchContent(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, string value)
    {
        if (viewModel is { } vm)
        {
            vm.SearchContent = value;
        }
    }

    private static object GetSearchContentSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;
    
    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool> GetStartAiConvoCommand(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.StartAiConvoCommand, true) : default;

    private static object GetStartAiConvoCommandSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.KaiQuery>, bool> GetQueries(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.Queries, true) : default;

    private static void SetQueries(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.KaiQuery> value)
    {
        if (viewModel is { } vm)
        {
            vm.Queries = value;
        }
    }

    private static object GetQueriesSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool> GetNavigateToLibraryCommand(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.NavigateToLibraryCommand, true) : default;

    private static object GetNavigateToLibraryCommandSource(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel;

    private static global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.Accounts.Inventories.InventoryGame>, bool> GetTopLibraryGames(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel)
        => viewModel is { } vm ? (vm.TopLibraryGames, true) : default;

    private static void SetTopLibraryGames(global::Zendavia.ViewModels.Gamers.HomeViewModel viewModel, global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.Accounts.Inventories.InventoryGame> value)
    {
        if (viewModel is { } vm)
        {
            vm.TopLibraryGames = value;
        }
    }
}
#pragma warning restore XFOBS0002
#pragma warning restore CS0105
