/*
 * Loads the account's skins, marks the one matching the appearance service's active skin, and
 * shows them split into owned, claimable and locked tabs. GetSkins fills the full private list,
 * and SelectSkins rebuilds the visible collection from it on every tab change. Claiming and
 * applying change flags on the same skin objects, so those changes survive refiltering. Applying a
 * skin pushes the choice to the appearance service, listeners, the session role and the profile
 * API, then logs in again, unless the current profile changed while a request was pending.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Models;
using Zendavia.Models.PageInformation;
using Zendavia.Mvvm;
using Zendavia.Services.Appearance;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Domain.Enums;
using Zendavia.StateManagement;
using LormeDor.Focus;
using Zendavia.ApiClients.V2;
using Zendavia.Shared.Contracts.Profiles;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Gamers
{
    public partial class SkinsViewModel : NavigationEnabledViewModelBase, IPageWithInformation, IFocusCancel, IFocusCommand
    {
        #region Props

        /// <summary>
        /// SelectSkins matches against these keys. Any other string still sets FilterType, but all
        /// three Active flags go false and Skins keeps its previous contents.
        /// </summary>
        public const string OWNED = "OWNED";
        public const string CLAIMABLE = "CLAIMABLE";
        public const string LOCKED = "LOCKED";

        /// <summary>
        /// Unfiltered source list: Skins is always a fresh filtered copy of it, never edited
        /// directly.
        /// </summary>
        private List<SolrelioSkin> _allSkins = [];
        [ObservableProperty] private ObservableCollection<SolrelioSkin> skins = [];
        [ObservableProperty] private SolrelioSkin? currentSkin;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsSkinSelected))]
        private SolrelioSkin? selectedSkin;
        /// <summary>
        /// Defaults to OWNED, so the owned tab reads as active before any skins load.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OwnedActive))]
        [NotifyPropertyChangedFor(nameof(ClaimableActive))]
        [NotifyPropertyChangedFor(nameof(LockedActive))]
        private string filterType = OWNED;

        public bool OwnedActive => FilterType == OWNED;
        public bool ClaimableActive => FilterType == CLAIMABLE;
        public bool LockedActive => FilterType == LOCKED;
        public bool IsSkinSelected => SelectedSkin != null;

        private readonly IAccountSkinService _accountSkinService;
        private readonly IPageInformationService _pageInformationService;
        private readonly IUserSession _userSession;
        private readonly IProfilesApiClient _profilesApiClient;
        private readonly IAppearanceService _appearanceService;
        #endregion

        #region Constructor

        public SkinsViewModel(ViewModelDeps deps,
            IAccountSkinService accountSkinService,
            IShellManagementService shellManagementService,
            IUserSession userSession,
            IPageInformationService pageInformationService,
            IProfilesApiClient profilesApiClient,
            IAppearanceService appearanceService) 
            : base(deps, shellManagementService)
        {
            _accountSkinService = accountSkinService;
            _userSession = userSession;
            _pageInformationService = pageInformationService;
            _profilesApiClient = profilesApiClient;
            _appearanceService = appearanceService;
        }
        #endregion

        #region City Override

        /// <summary>
        /// Skins are loaded before the page information request is made. That request is not
        /// awaited.
        /// </summary>
        public override async Task InitializeAsync()
        {
            await GetSkins();
            _pageInformationService.RequestShowAsync(this);
        }

        #endregion

        #region Page Information

        public OptOutKey OptOutKey => OptOutKey.SkinsHelp;

        public PageInformationDefinition PageInformation => new()
        {
            Title = Strings.Common_Popup_PageInfo_Skins_Title,
            Version = 1,
            InfoUrl = "https://support.example/en/articles/11996097",
            Sections =
            [
                new PageInformationSection
                {
                    Heading = Strings.Common_Popup_PageInfo_Skins_SectionOneHeading,
                    Body = Strings.Common_Popup_PageInfo_Skins_SectionOneBody
                },
                new PageInformationSection
                {
                    Heading = Strings.Common_Popup_PageInfo_Skins_SectionTwoHeading,
                    Body = Strings.Common_Popup_PageInfo_Skins_SectionTwoBody
                }
            ]
        };

        #endregion

        #region Methods

        public async Task GetSkins()
        {
            _allSkins = await _accountSkinService.GetAll();

            // Matches by Name, not Id. If no skin matches, CurrentSkin is null and no skin is
            // flagged active. If several share a name, the first one wins.
            CurrentSkin = _allSkins.FirstOrDefault(SolrelioSkin => SolrelioSkin.Name == _appearanceService.ActiveSkin.Name);

            if (CurrentSkin != null)
                CurrentSkin.IsActiveSkin = true;

            // Every reload resets the view to the owned tab.
            SelectSkins(OWNED);
        }

        [RelayCommand]
        private void SelectSkins(string filterType)
        {
            FilterType = filterType;

            switch (FilterType)
            {
                case OWNED:
                    // Most recently claimed first. A skin with no ClaimedAt falls back to
                    // DateTime.MinValue and sorts last. For example, claims on the 3rd, none and
                    // the 1st come out as 3rd, 1st, none.
                    Skins = new ObservableCollection<SolrelioSkin>(
                        _allSkins
                            .Where(skin => skin.Owned)
                            .OrderByDescending(skin => skin.ClaimedAt ?? DateTime.MinValue));
                    break;
                case CLAIMABLE:
                    // Both ends are inclusive and compared against local time. An unowned skin
                    // whose StartDate is still in the future appears in neither the claimable nor
                    // the locked tab.
                    Skins = new ObservableCollection<SolrelioSkin>(
                        _allSkins.Where(skin => !skin.Owned && DateTime.Now >= skin.StartDate && DateTime.Now <= skin.EndDate));
                    break;
                case LOCKED:
                    Skins = new ObservableCollection<SolrelioSkin>(
                        _allSkins.Where(skin => !skin.Owned && DateTime.Now > skin.EndDate));
                    break;
            }
        }

        [RelayCommand]
        private void SelectSkin(SolrelioSkin skin)
        {
            // Clearing the previous flag keeps at most one skin marked Selected through this
            // command. Re-selecting the same skin clears the flag and then sets it again.
            if (SelectedSkin != null)
                SelectedSkin.Selected = false;

            skin.Selected = true;
            SelectedSkin = skin;
        }

        [RelayCommand]
        private async Task ClaimSkin(SolrelioSkin skin)
        {
            // On success the skin is marked owned locally with ClaimedAt set to now, so the owned
            // tab shows it first without reloading from the service.
            var result = await _accountSkinService.Create(skin.Id);

            if (result)
            {
                skin.Owned = true;
                skin.ClaimedAt = DateTime.Now;
            }

            // Refilters whether or not the claim succeeded. A claimed skin drops out of the
            // claimable list, and a failed claim leaves the list unchanged.
            SelectSkins(CLAIMABLE);
        }

        [RelayCommand]
        private async Task ApplySkin(SolrelioSkin skin)
        {
            try
            {
                // Captured before any await so a profile switch during the requests can be
                // detected afterwards.
                var selectedProfileId = _userSession.CurrentProfileId;

                var result = await _accountSkinService.SetSolrelioSkin(skin.Id);

                if (result)
                {
                    // Profile changed while the request was in flight — drop the local
                    // update; the new profile will load its own skin from the cloud.
                    if (_userSession.CurrentProfileId != selectedProfileId)
                        return;

                    // Clearing the old flag first keeps only one skin marked IsActiveSkin.
                    if (CurrentSkin != null)
                        CurrentSkin.IsActiveSkin = false;

                    _appearanceService.ActiveSkin = skin;
                    skin.IsActiveSkin = true;
                    CurrentSkin = skin;

                    Deps.Messenger.Send(new ActiveSkinChangedMessage(skin));
                    ShellManagementService.SaveWindowSnapshots();

                    // The assignment is skipped when there is no account role.
                    _userSession.CurrentAccountRole?.SolrelioSkinId = skin.Id;

                    // A failure here is logged only as a warning. It does not stop the re-login
                    // below.
                    if (_userSession.CurrentFamilyRole?.ProfileId is { } v2ProfileId)
                    {
                        try
                        {
                            await _profilesApiClient.SetProfileSkin(v2ProfileId, new SetProfileSkinRequest(skin.Name));
                        }
                        catch (Exception ex)
                        {
                            Logger.LogWarning(ex, "Failed to persist selected skin to V2 profile {ProfileId}", v2ProfileId);
                        }
                    }

                    // Profile swapped during the V2 call (rare). Skip re-login — the LoginAsync
                    // for the new profile will fire from the profile-switch flow with the new skin.
                    if (_userSession.CurrentProfileId != selectedProfileId)
                        return;

                    // Re-login runs only once the skin is stored and the profile id is unchanged.
                    await ShellManagementService.LoginAsync(_userSession.CurrentRole);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from LoginAsync, is logged here. A false result
                // from SetSolrelioSkin changes nothing and logs nothing.
                Logger.LogError(ex, nameof(ApplySkin));
            }
        }

        #region Focus

        /// <summary>
        /// Cancelling focus behaves like the back command, with no parameter.
        /// </summary>
        public ICommand? CancelCommand => BackCommand;

        public object? CancelParameter => null;

        #endregion

        #endregion
    }

}
