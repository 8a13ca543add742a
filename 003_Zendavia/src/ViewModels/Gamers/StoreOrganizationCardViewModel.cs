using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;

namespace Zendavia.ViewModels.Gamers
{
    public partial class StoreOrganizationCardViewModel(
        ViewModelDeps deps,
        StoreOrganization organization,
        IOrganizationService organizationService,
        long windowIdentifier) : ZendaviaViewModel(deps)
    {
        #region Props

        public long Id => _organization.Id;

        public string Name => _organization.Name;

        public string TitleCard => _organization.TitleCard;

        private readonly StoreOrganization _organization = organization;
        private readonly IOrganizationService _organizationService = organizationService;
        /// <summary>
        /// Passed to Select so the organization opens in the window that owns this card.
        /// </summary>
        private readonly long _windowIdentifier = windowIdentifier;

        #endregion

        #region Commands

        [RelayCommand]
        private async Task GoToShell()
        {
            // Opening the shell is delegated entirely to the organization service; an organization
            // with an application URL opens on it, any other in its own storefront window.
            await _organizationService.Select(_organization, _windowIdentifier, _organization.ApplicationUrl);
        }

        #endregion
    }
}
