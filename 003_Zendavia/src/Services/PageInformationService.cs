using Zendavia.Controls.Popups;
using Zendavia.Enums;
using Zendavia.Models.PageInformation;
using Zendavia.Services.Popups;
using Zendavia.Services.Profiles;
using Zendavia.ViewModels.PageInformation;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services;

/// <summary>
/// Shows a page's information popup unless the profile opted out of it, and records the opt-out
/// choice the user leaves ticked when the popup closes.
/// </summary>
public class PageInformationService : IPageInformationService
{
    private readonly IProfileService _profileService;
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<PageInformationService> _logger;

    public PageInformationService(
        IProfileService profileService,
        IWindowRegistry<ZendaviaWindow> windowRegistry,
        IZendaviaPopupPresenter popupPresenter,
        IServiceProvider serviceProvider,
        ILogger<PageInformationService> logger)
    {
        _profileService = profileService;
        _windowRegistry = windowRegistry;
        _popupPresenter = popupPresenter;
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    public Task RequestShowAsync(IPageWithInformation page, bool force = false)
        => ShowAsync(page, PopupHost.Active, force);

    public bool HasCurrentPageInformation(long identifier)
        => CurrentInformationPage(identifier) is not null;

    public Task RequestShowCurrentAsync(long identifier, bool force = false)
        => CurrentInformationPage(identifier) is { } page
            ? ShowAsync(page, PopupHost.Window(identifier), force)
            : Task.CompletedTask;

    private async Task ShowAsync(IPageWithInformation page, PopupHost host, bool force)
    {
        var information = page.PageInformation;
        if (information is null || information.Sections.Count == 0)
            return;

        var optedOut = await _profileService.IsOptedOutAsync(page.OptOutKey);
        if (optedOut && !force)
            return;

        // The box starts ticked when the profile had opted out, so a forced show keeps the opt-out
        // unless the user clears it.
        var viewModel = ActivatorUtilities.CreateInstance<PageInformationPopupViewModel>(_serviceProvider, information, optedOut);
        var popup = new PageInformationPopup(viewModel, Application.Current?.Resources ?? new ResourceDictionary());
        await _popupPresenter.ShowSingleAsync<PageInfoCloseReason>(popup, host);

        if (viewModel.Dismiss == optedOut)
            return;

        _logger.LogInformation("Page information {OptOutKey} opt-out set to {Dismiss}", page.OptOutKey, viewModel.Dismiss);
        if (viewModel.Dismiss)
            await _profileService.SetOptOutAsync(page.OptOutKey);
        else
            await _profileService.RemoveOptOutAsync(page.OptOutKey);
    }

    /// <summary>
    /// The window's current page, or its view model, when it carries page information.
    /// </summary>
    private IPageWithInformation? CurrentInformationPage(long identifier)
    {
        if (!_windowRegistry.TryGet(identifier, out var window) || window?.Page is not Shell shell)
            return null;

        var page = shell.CurrentPage;
        return page as IPageWithInformation ?? page?.BindingContext as IPageWithInformation;
    }
}
