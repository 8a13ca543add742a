using Zendavia.Core.App;
using Zendavia.Core.Configuration;
using Zendavia.Extensions;
using System.Runtime.CompilerServices;
using Zendavia.Controls.Layout;
using Zendavia.Core.Navigation;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Resources.Localization;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Tags;
using Zendavia.ViewModels.Gamers;
using LormeDor;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Zendavia.Pages.Gamers;

/// <summary>
/// Game Details Page
/// </summary>
[GeneratedBindableCustomProperty]
public partial class GameDetailsPage : CoreContentPage
{
    #region Tags control binding
    /// <summary>
    /// The cast runs on every access, so it throws InvalidCastException if BindingContext is
    /// anything other than a GameDetailsViewModel, and ViewModel is null while BindingContext is
    /// unset. Every handler on this page reads ViewModel this way, so the page must not raise tag
    /// or navigation events before that view model is bound. The tags handler replaces
    /// ActiveGame.Tags with a new list copied by ToList, so later edits inside the control do not
    /// change the game's list until TagsChanged fires again. When the sender is not a TagsControl,
    /// the handler leaves the tags as they were. The all-tags navigation passes the same view model
    /// under both Param and Param1 and discards the returned task, so any failure in GoToAsync is
    /// not observed here.
    /// </summary>
    public GameDetailsViewModel ViewModel => (GameDetailsViewModel)BindingContext;

    /// <summary>
    /// Handler for when the user changes the <see cref="GamingTag"/> of the Game.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GameTags_TagsChanged(object sender, EventArgs e)
    {
        // Update the game's tags
        if (sender is TagsControl control)
            ViewModel.ActiveGame.Tags = control.Tags.ToList();
    }

    /// <summary>
    /// Handler for when the user requests to view all of the Game's <see cref="GamingTag"/>s.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnShowAllTagsRequested(object sender, EventArgs e)
    {
        // Navigate to the all tags page
        _ = Shell.Current.GoToAsync(Nav.Gaming.AllTags,
            new NavParam[] { new(NavParam.Param, ViewModel), new(NavParam.Param1, ViewModel) });
    }

    #endregion

    #region Tabs

    /// <summary>
    /// Handler for when the user changes the active tab.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnActiveTabChanged(object sender, Tortuga.Anchors.Xaml.PropertyChangedEventArgs<GameDetailsTab> e)
    {
    }

    #endregion

    #region Resources
    /// <summary>
    /// Handler for when the user opens the Notes popup.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnNotesTapped(object sender, EventArgs e)
    {
        // Show the notes popup
        NotesPopup.IsOpen = true;
    }
    #endregion

    #region Footer

    /// <summary>
    /// Handler for when the user opens the source menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSourceMenuTapped(object sender, EventArgs e)
    {
        // Show the source overflow menu
        SourceMenu.IsOpen = true;
    }

    /// <summary>
    /// Handler for when the user closes the source menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSourceMenuClosed(object sender, EventArgs e)
    {
        // Close the source overflow menu
        SourceMenu.IsOpen = false;
    }

    /// <summary>
    /// Handler for when the user opens the Launch menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLaunchMenuTapped(object sender, EventArgs e)
    {
        // Show the Launch overflow menu
        LaunchMenu.IsOpen = true;
    }

    /// <summary>
    /// Handler for when the user closes the Launch menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLaunchMenuClosed(object sender, EventArgs e)
    {
        // Close the Launch overflow menu
        LaunchMenu.IsOpen = false;
    }

    /// <summary>
    /// Handler for when the user opens the Download menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDownloadMenuTapped(object sender, EventArgs e)
    {
        // Show the Download overflow menu
        DownloadMenu.IsOpen = true;
    }

    /// <summary>
    /// Handler for when the user closes the Download menu.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDownloadMenuClosed(object sender, EventArgs e)
    {
        // Close the Download overflow menu
        DownloadMenu.IsOpen = false;
    }
    #endregion
}
