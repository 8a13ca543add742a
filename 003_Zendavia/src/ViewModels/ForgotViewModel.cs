/*
 * Handles the forgot-password screen. It sends the entered email to the forgot service and, on a
 * true response, moves the page focus from the email step to the success step. The two focus flags
 * expose that step to the view.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Services;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Threading.Tasks;

namespace Zendavia.ViewModels;

public partial class ForgotViewModel : NavigationEnabledViewModelBase
{
    private readonly IForgotService forgotService;

    [ObservableProperty]
    private string email = string.Empty;
    [ObservableProperty]
    public partial bool IsBusy { get; set; }
    /// <summary>
    /// Starts as Focus.Email, the enum's first value, and each change also notifies both focus
    /// flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailFocused))]
    [NotifyPropertyChangedFor(nameof(IsSuccessFocused))]
    public partial Focus PageFocus { get; set; }

    public bool IsEmailFocused => PageFocus == Focus.Email;
    public bool IsSuccessFocused => PageFocus == Focus.Success;

    public ForgotViewModel(ViewModelDeps deps, IForgotService forgotService, IShellManagementService shellManagementService) : base(deps, shellManagementService)
    {
        this.forgotService = forgotService;
    }

    [RelayCommand]
    private async Task ResetPassword()
    {
        var response = await forgotService.ForgotPassword(Email);

        // A false response leaves the page on the email step with no message, and this command
        // does not set IsBusy.
        if (response)
            PageFocus = Focus.Success;
    }

    public enum Focus
    {
        Email,
        Success
    }
}
