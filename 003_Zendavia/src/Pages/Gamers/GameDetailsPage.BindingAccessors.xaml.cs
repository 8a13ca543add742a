/*
 * Static helpers that read and write values along property paths starting at a
 * GameDetailsViewModel. Each getter returns a pair whose second item is true only when every
 * object on the path was non-null, so a missing view model or ActiveGame gives a default value
 * with false instead of throwing. Each setter walks the same path and skips the write without
 * error when any link is null. ViewModelPartN methods return the root view model, and
 * ActiveGamePartN methods return its ActiveGame. No fields are held: every method is static and
 * works only on its arguments.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    /// <summary>
    /// Returns the view model unchanged, null included, so a caller can get the root object of a
    /// path without reading any property of it.
    /// </summary>
    static object? ViewModelPart1(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads RecommendedActive. The second item separates cases the first item cannot: a view model
    /// whose RecommendedActive is false gives (false, true), while a null view model gives the
    /// default (false, false). The RecommendedActive label in the return expression is dropped
    /// because the method's return type has unnamed elements.
    /// </summary>
    static (bool, bool) GetRecommendedActive1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            // vm and viewModel hold the same reference, so the null check on viewModel also covers
            // this dereference of vm.
            return (RecommendedActive: vm.RecommendedActive, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart2(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Same logic as GetRecommendedActive1 but a separate method, so editing one leaves the other's
    /// behaviour unchanged.
    /// </summary>
    static (bool, bool) GetRecommendedActive2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (RecommendedActive: vm.RecommendedActive, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart3(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads InformationActive with the same null rule: a null view model gives (false, false)
    /// rather than an exception.
    /// </summary>
    static (bool, bool) GetInformationActive(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (InformationActive: vm.InformationActive, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart4(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Two-step path from the view model to ActiveGame to Description. One object-typed local holds
    /// each link in turn and is cast back before the next step. The casts cannot fail because each
    /// value was just read from a property of that type. Example: view model present but ActiveGame
    /// null gives (null, false), and ActiveGame present with a null Description gives (null, true).
    /// </summary>
    static (string?, bool) GetDescription(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (Description: ((GameDetails)value).Description, true);
            }
        }

        // Reached when either link is null. The default of (string, bool) is (null, false).
        return default((string, bool));
    }
    /// <summary>
    /// Writes Description on the current ActiveGame. If the view model or ActiveGame is null,
    /// nothing is written and nothing signals it, so the caller cannot learn from this method
    /// whether the value was stored.
    /// </summary>
    static void SetDescription(GameDetailsViewModel? viewModel, string? description)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                ((GameDetails)value).Description = description;
                // Only ends the method early. Nothing follows the write, so the outcome is the
                // same either way.
                return;
            }
        }
    }

    static object? ViewModelPart5(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Unlike the ViewModelPart methods, the parameter is non-nullable and ActiveGame is read
    /// without a check. A null argument therefore throws NullReferenceException, so callers must
    /// pass a real view model. A null ActiveGame is simply returned as null.
    /// </summary>
    static object? ActiveGamePart1(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Same ActiveGame path as GetDescription, but returns Genres. An existing game whose Genres is
    /// null still reports true, because only the view model and ActiveGame are checked.
    /// </summary>
    static (List<GamingGenreDto>?, bool) GetGenres(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (((GameDetails)value).Genres, true);
            }
        }

        return default((List<GamingGenreDto>, bool));
    }
    /// <summary>
    /// Replaces the Genres reference on ActiveGame as a whole rather than editing its items. When
    /// the path exists, a null argument is stored as given.
    /// </summary>
    static void SetGenres(GameDetailsViewModel? viewModel, List<GamingGenreDto>? genres)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                ((GameDetails)value).Genres = genres;
                return;
            }
        }
    }

    static object? ViewModelPart6(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static object? ActiveGamePart2(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Reads Vibes through ActiveGame. A null view model or null ActiveGame gives (null, false). A
    /// null Vibes on an existing game gives (null, true).
    /// </summary>
    static (List<GamingVibeDto>?, bool) GetVibes(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (((GameDetails)value).Vibes, true);
            }
        }

        return default((List<GamingVibeDto>, bool));
    }
    /// <summary>
    /// Replaces the Vibes reference on ActiveGame. It does nothing when either the view model or
    /// ActiveGame is null.
    /// </summary>
    static void SetVibes(GameDetailsViewModel? viewModel, List<GamingVibeDto>? vibes)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                ((GameDetails)value).Vibes = vibes;
                return;
            }
        }
    }

    static object? ViewModelPart7(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Same body as ActiveGamePart1 and ActiveGamePart2, with the same non-null requirement on the
    /// argument.
    /// </summary>
    static object? ActiveGamePart3(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Read-only path. There is no matching setter, unlike SkinName or AiActivated, so HasKaiAccess
    /// can only be read out of the view model here.
    /// </summary>
    static (bool, bool) GetHasKaiAccess(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (HasKaiAccess: vm.HasKaiAccess, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart8(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of three identical HasZendaviaPlus getters. None has a setter, and a null view model
    /// gives (false, false).
    /// </summary>
    static (bool, bool) GetHasZendaviaPlus1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (HasZendaviaPlus: vm.HasZendaviaPlus, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart9(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of five identical SkinName getter and setter pairs. The value is read directly from
    /// the view model with no ActiveGame step, so only a null view model yields (null, false).
    /// </summary>
    static (string?, bool) GetSkinName1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SkinName: vm.SkinName, true);
        }

        return default((string, bool));
    }
    /// <summary>
    /// Assigns SkinName on the view model itself. The value is not checked, so null is assigned as
    /// is. A null view model makes the call a no-op.
    /// </summary>
    static void SetSkinName1(GameDetailsViewModel? viewModel, string? skinName)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.SkinName = skinName;
        }
    }

    static object? ViewModelPart10(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of three identical AiActivated getter and setter pairs. A false result with a true
    /// flag means the view model exists and AI is off.
    /// </summary>
    static (bool, bool) GetAiActivated1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (AiActivated: vm.AiActivated, true);
        }

        return default((bool, bool));
    }
    /// <summary>
    /// Writes AiActivated only when a view model exists. Otherwise the requested state is dropped
    /// without notice.
    /// </summary>
    static void SetAiActivated1(GameDetailsViewModel? viewModel, bool aiActivated)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.AiActivated = aiActivated;
        }
    }

    static object? ViewModelPart11(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (string?, bool) GetSkinName2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SkinName: vm.SkinName, true);
        }

        return default((string, bool));
    }
    static void SetSkinName2(GameDetailsViewModel? viewModel, string? skinName)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.SkinName = skinName;
        }
    }

    static object? ViewModelPart12(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of three identical getters for SendSuggestedPromptCommand. No setter exists for any
    /// command on this page, so command references can only be read. A null view model yields
    /// (null, false), and a consumer then has no command to run.
    /// </summary>
    static (IAsyncRelayCommand<string>?, bool) GetSendSuggestedPromptCommand1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SendSuggestedPromptCommand: vm.SendSuggestedPromptCommand, true);
        }

        return default((IAsyncRelayCommand<string>, bool));
    }

    static object? ViewModelPart13(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (IAsyncRelayCommand<string>?, bool) GetSendSuggestedPromptCommand2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SendSuggestedPromptCommand: vm.SendSuggestedPromptCommand, true);
        }

        return default((IAsyncRelayCommand<string>, bool));
    }

    static object? ViewModelPart14(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (IAsyncRelayCommand<string>?, bool) GetSendSuggestedPromptCommand3(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SendSuggestedPromptCommand: vm.SendSuggestedPromptCommand, true);
        }

        return default((IAsyncRelayCommand<string>, bool));
    }

    static object? ViewModelPart15(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (bool, bool) GetAiActivated2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (AiActivated: vm.AiActivated, true);
        }

        return default((bool, bool));
    }
    /// <summary>
    /// Same behaviour as SetAiActivated1.
    /// </summary>
    static void SetAiActivated2(GameDetailsViewModel? viewModel, bool aiActivated)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.AiActivated = aiActivated;
        }
    }

    static object? ViewModelPart16(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Returns the view model's CurrentConversation object itself, with true whenever the view
    /// model is non-null, even if the conversation is null.
    /// </summary>
    static (AIConversation?, bool) GetCurrentConversation(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (CurrentConversation: vm.CurrentConversation, true);
        }

        return default((AIConversation, bool));
    }
    /// <summary>
    /// Replaces the whole CurrentConversation reference rather than changing the existing
    /// conversation's contents. It is skipped when the view model is null.
    /// </summary>
    static void SetCurrentConversation(GameDetailsViewModel? viewModel, AIConversation? conversation)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.CurrentConversation = conversation;
        }
    }

    static object? ViewModelPart17(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads IsAiBusy. This flag is writable as well, through SetIsAiBusy, so it can be changed
    /// from outside the view model.
    /// </summary>
    static (bool, bool) GetIsAiBusy(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (IsAiBusy: vm.IsAiBusy, true);
        }

        return default((bool, bool));
    }

    /// <summary>
    /// Sets IsAiBusy on a non-null view model. With a null view model the value is discarded.
    /// </summary>
    static void SetIsAiBusy(GameDetailsViewModel? viewModel, bool isAiBusy)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.IsAiBusy = isAiBusy;
        }
    }

    static object? ViewModelPart18(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (bool, bool) GetAiActivated3(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (AiActivated: vm.AiActivated, true);
        }

        return default((bool, bool));
    }
    static void SetAiActivated3(GameDetailsViewModel? viewModel, bool aiActivated)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.AiActivated = aiActivated;
        }
    }

    static object? ViewModelPart19(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of two identical AiContent getter and setter pairs, both reading and writing the view
    /// model's AiContent directly.
    /// </summary>
    static (string?, bool) GetAiContent1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (AiContent: vm.AiContent, true);
        }

        return default((string, bool));
    }
    static void SetAiContent1(GameDetailsViewModel? viewModel, string? aiContent)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.AiContent = aiContent;
        }
    }

    static object? ViewModelPart20(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// First of two identical ConversateCommand getters. The command type is non-generic, unlike
    /// SendSuggestedPromptCommand, which takes a string argument.
    /// </summary>
    static (IAsyncRelayCommand?, bool) GetConversateCommand1(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (ConversateCommand: vm.ConversateCommand, true);
        }

        return default((IAsyncRelayCommand, bool));
    }

    static object? ViewModelPart21(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (string?, bool) GetAiContent2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (AiContent: vm.AiContent, true);
        }

        return default((string, bool));
    }
    static void SetAiContent2(GameDetailsViewModel? viewModel, string? aiContent)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.AiContent = aiContent;
        }
    }

    static object? ViewModelPart22(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (string?, bool) GetSkinName3(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SkinName: vm.SkinName, true);
        }

        return default((string, bool));
    }
    static void SetSkinName3(GameDetailsViewModel? viewModel, string? skinName)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.SkinName = skinName;
        }
    }

    static object? ViewModelPart23(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Read-only ShortGameName, taken from the view model rather than from ActiveGame.
    /// </summary>
    static (string?, bool) GetShortGameName(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (ShortGameName: vm.ShortGameName, true);
        }

        return default((string, bool));
    }

    static object? ViewModelPart24(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (IAsyncRelayCommand?, bool) GetConversateCommand2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (ConversateCommand: vm.ConversateCommand, true);
        }

        return default((IAsyncRelayCommand, bool));
    }

    static object? ViewModelPart25(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (bool, bool) GetHasZendaviaPlus2(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (HasZendaviaPlus: vm.HasZendaviaPlus, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart26(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (bool, bool) GetHasZendaviaPlus3(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (HasZendaviaPlus: vm.HasZendaviaPlus, true);
        }

        return default((bool, bool));
    }

    static object? ViewModelPart27(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static (string?, bool) GetSkinName4(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SkinName: vm.SkinName, true);
        }

        return default((string, bool));
    }
    static void SetSkinName4(GameDetailsViewModel? viewModel, string? skinName)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.SkinName = skinName;
        }
    }

    static object? ViewModelPart28(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Name has both a getter and a setter through ActiveGame, while DeveloperName and
    /// PublisherName below have only getters.
    /// </summary>
    static (string?, bool) GetName(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (Name: ((GameDetails)value).Name, true);
            }
        }

        return default((string, bool));
    }
    /// <summary>
    /// Writes Name on ActiveGame under the same two null checks as SetDescription, and is silently
    /// skipped when either check fails.
    /// </summary>
    static void SetName(GameDetailsViewModel? viewModel, string? name)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                ((GameDetails)value).Name = name;
                return;
            }
        }
    }

    static object? ViewModelPart29(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static object? ActiveGamePart4(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    static (string?, bool) GetSkinName5(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (SkinName: vm.SkinName, true);
        }

        return default((string, bool));
    }
    static void SetSkinName5(GameDetailsViewModel? viewModel, string? skinName)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            vm.SkinName = skinName;
        }
    }

    static object? ViewModelPart30(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads ZendaviaPlusPopupCommand. A null view model gives (null, false).
    /// </summary>
    static (IAsyncRelayCommand?, bool) GetZendaviaPlusPopupCommand(GameDetailsViewModel? viewModel)
    {
        GameDetailsViewModel? vm = viewModel;
        if (viewModel != null)
        {
            return (ZendaviaPlusPopupCommand: vm.ZendaviaPlusPopupCommand, true);
        }

        return default((IAsyncRelayCommand, bool));
    }

    static object? ViewModelPart31(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Read-only path through ActiveGame. A missing view model or game gives (null, false).
    /// </summary>
    static (string?, bool) GetDeveloperName(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (DeveloperName: ((GameDetails)value).DeveloperName, true);
            }
        }

        return default((string, bool));
    }

    static object? ViewModelPart32(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static object? ActiveGamePart5(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Same shape as GetDeveloperName, for PublisherName, and it has no setter either.
    /// </summary>
    static (string?, bool) GetPublisherName(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (PublisherName: ((GameDetails)value).PublisherName, true);
            }
        }

        return default((string, bool));
    }

    static object? ViewModelPart33(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static object? ActiveGamePart6(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Returns ReleaseDateString exactly as ActiveGame holds it. No formatting is applied here.
    /// </summary>
    static (string?, bool) GetReleaseDateString(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                return (ReleaseDateString: ((GameDetails)value).ReleaseDateString, true);
            }
        }

        return default((string, bool));
    }

    static object? ViewModelPart34(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    static object? ActiveGamePart7(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }

    /// <summary>
    /// Three-step path from the view model through ActiveGame and Rating to RatingImage, with a
    /// null check at each link. Example: view model and ActiveGame present but Rating null gives
    /// (null, false). All three present with a null RatingImage gives (null, true).
    /// </summary>
    static (string?, bool) GetRatingImage(GameDetailsViewModel? viewModel)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                value = ((GameDetails)value).Rating;
                if (value != null)
                {
                    return (RatingImage: ((ParentalRating)value).RatingImage, true);
                }
            }
        }

        return default((string, bool));
    }

    /// <summary>
    /// Writes RatingImage into the ParentalRating object held by ActiveGame.Rating, so it changes
    /// that rating object in place rather than replacing Rating. If any of the three links is null,
    /// the write is skipped without notice.
    /// </summary>
    static void SetRatingImage(GameDetailsViewModel? viewModel, string? ratingImage)
    {
        object? value = viewModel;
        if (viewModel != null)
        {
            value = ((GameDetailsViewModel)value).ActiveGame;
            if (value != null)
            {
                value = ((GameDetails)value).Rating;
                if (value != null)
                {
                    ((ParentalRating)value).RatingImage = ratingImage;
                    return;
                }
            }
        }
    }

    static object? ViewModelPart35(GameDetailsViewModel? viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Last of the ActiveGame accessors, with the same body and non-null precondition as
    /// ActiveGamePart1.
    /// </summary>
    static object? ActiveGamePart8(GameDetailsViewModel viewModel)
    {
        return viewModel.ActiveGame;
    }
}
