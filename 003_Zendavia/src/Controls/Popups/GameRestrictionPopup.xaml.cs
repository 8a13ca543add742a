/*
 * Shows a restriction popup with two commands exposed as get-only properties for binding: one
 * closes the popup and the other opens a help article in the system browser, chosen by the age
 * group of the session's current family role. Failures from either action are swallowed.
 */
using System.Windows.Input;
using Zendavia.Resources.Strings;
using AgeGroupId = Zendavia.Shared.Domain.Enums.EntityIds.AgeGroupId;
using Zendavia.StateManagement;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

namespace Zendavia.Controls.Popups;

public partial class GameRestrictionPopup : ZendaviaPopup
{
    /// <summary>
    /// Read on each website tap, so the article follows whatever family role is current at that
    /// moment.
    /// </summary>
    private readonly IUserSession _userSession;

    public ICommand ClosePopupCommand { get; }
    public ICommand WebsiteCommand { get; }

    public GameRestrictionPopup(IUserSession userSession)
    {
        _userSession = userSession;

        // Both commands are created before InitializeComponent, so they already exist when the
        // markup is loaded.
        ClosePopupCommand = new Command(OnClose);
        WebsiteCommand = new Command(OnWebsite);

        InitializeComponent();
    }

    /// <summary>
    /// Runs as an async void command handler, so any exception from CloseAsync is caught here
    /// rather than escaping the handler.
    /// </summary>
    private async void OnClose()
    {
        try
        {
            await CloseAsync();
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// An exception from Launcher, such as no app being able to open the address, is swallowed and
    /// the popup stays open.
    /// </summary>
    private async void OnWebsite()
    {
        try
        {
            // Only the Child and Teen age groups open a help article; any other age group,
            // or a null CurrentFamilyRole, leaves the button doing nothing.
            if (_userSession.CurrentFamilyRole != null && _userSession.CurrentFamilyRole.AgeGroupId == AgeGroupId.Child)
                await Launcher.OpenAsync("https://support.example/en/articles/12116417");
            else if (_userSession.CurrentFamilyRole != null && _userSession.CurrentFamilyRole.AgeGroupId == AgeGroupId.Teen)
                await Launcher.OpenAsync("https://support.example/en/articles/12116481");
        }
        catch (Exception)
        {
            // ignored
        }
    }
}
