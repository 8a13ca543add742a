/*
 * Drives an admin page with three sections (info, visibility requests and user accounts), where
 * PageFocus decides which one the view shows. On startup it loads statistics counts into Counts
 * and then hides the startup splash, and a failed initialization hides the splash as well. Account
 * searches by e-mail or user name go through the same account service call and replace Accounts
 * with the result. Two generated commands let the view switch focus by number and reseed the
 * database.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.ViewModels.Abstractions;
using System.Collections.ObjectModel;


namespace Zendavia.ViewModels.Admins;

public partial class AdminViewModel(
    ViewModelDeps deps,
    IAdminService adminService,
    ISolrelioStatisticsService solrelioStatisticsService,
    IAdminAccountService adminAccountService,
    IShellManagementService shellManagementService
    ) : NavigationEnabledViewModelBase(deps, shellManagementService)
{
    #region Fields
    private readonly IAdminService adminService = adminService;
    private readonly ISolrelioStatisticsService solrelioStatisticsService = solrelioStatisticsService;
    private readonly IAdminAccountService adminAccountService = adminAccountService;
    #endregion

    #region Publics
    /// <summary>
    /// The underlying values are Info 0, Visibility 1 and User 2, which are the integers the view
    /// passes to SetFocus.
    /// </summary>
    public enum Focus
    {
        Info,
        Visibility,
        User
    }

    /// <summary>
    /// Setting PageFocus also raises change notifications for the three Is...Focus flags, so the
    /// view can toggle its sections from those flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsInfoFocus))]
    [NotifyPropertyChangedFor(nameof(IsVisibilityFocus))]
    [NotifyPropertyChangedFor(nameof(IsUserFocus))]
    public partial Focus PageFocus { get; set; }
    #endregion

    #region Observables
    [ObservableProperty]
    public partial bool IsError { get; set; }

    [ObservableProperty]
    public partial SolrelioStatisticsDto? Counts { get; set; }

    [ObservableProperty]
    public partial string SearchText { get; set; } = string.Empty;

    /// <summary>
    /// IsRoleSelected compares SelectedBasis against one of these resource strings, so the entries
    /// and the default must use the same strings.
    /// </summary>
    [ObservableProperty]
    public partial ObservableCollection<string> SearchBasis { get; set; } = [Strings.Common_Profile_DisplayName, Strings.Common_Misc_Name, Strings.Common_Profile_Email, Strings.AdminPages_Admin_Role];

    [ObservableProperty]
    public partial ObservableCollection<string> Roles { get; set; } = [Strings.Common_Roles_User, Strings.Common_Roles_Developer, Strings.Common_Roles_Admin];

    /// <summary>
    /// A change here also raises a notification for IsRoleSelected, which is computed from this
    /// value.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsRoleSelected))]
    public partial string SelectedBasis { get; set; } = Strings.Common_Profile_DisplayName;

    [ObservableProperty]
    public partial ObservableCollection<VisibilityRequest>? VisibilityRequests { get; set; } = [];

    [ObservableProperty]
    public partial ObservableCollection<FullAccount>? Accounts { get; set; }
    #endregion

    #region Visiblity By Focus
    public bool IsInfoFocus => PageFocus == Focus.Info;
    public bool IsVisibilityFocus => PageFocus == Focus.Visibility;
    public bool IsUserFocus => PageFocus == Focus.User;
    #endregion

    #region Commands
    /// <summary>
    /// The int is cast to Focus without a range check, so SetFocus(1) selects Visibility.
    /// </summary>
    [RelayCommand]
    private void SetFocus(int focus) => PageFocus = (Focus)focus;
    #endregion

    #region Helpers
    public override void Initialize()
    {
        FindVisibilityRequests();
    }

    public override async Task InitializeAsync()
    {
        // The splash is hidden only after the counts arrive.
        Counts = await solrelioStatisticsService.GetCounts();
        ShellManagementService.HideStartupSplash();
    }

    protected override void OnInitializationFailed(Exception ex)
    {
        // The splash is hidden before base handling runs, so it is dismissed even when
        // initialization fails.
        ShellManagementService.HideStartupSplash();
        base.OnInitializationFailed(ex);
    }

    public bool IsRoleSelected => SelectedBasis == Strings.AdminPages_Admin_Role;

    #endregion

    #region Methods

    /// <summary>
    /// The result replaces the whole collection rather than being merged into it, and this
    /// assignment raises a change notification.
    /// </summary>
    public async Task SearchEmail(string email)
    {
        Accounts = await adminAccountService.GetAccounts(email);
    }


    public void FindVisibilityRequests()
    {
        VisibilityRequests = [];

    }


    /// <summary>
    /// The generated ReseedDatabaseCommand awaits the service call.
    /// </summary>
    [RelayCommand]
    private async Task ReseedDatabase() => await adminService.ReseedDatabase();


    /// <summary>
    /// The accounts route takes one free query, which the backend matches against e-mail
    /// addresses and display names, so a user name goes through it as an e-mail does.
    /// </summary>
    public async Task SearchUsername(string SearchedText)
    {
        Accounts = await adminAccountService.GetAccounts(SearchedText);
    }
    #endregion
}
