/*
 * Builds the friends page from its XAML, binds it to the supplied view model, and starts resuming
 * the account in the background.
 */
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.DependencyInjection;
using Zendavia.Controls.Layout;
using Zendavia.Models.Users;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SimpleToolkit.Core;

namespace Zendavia.Pages;

/// <summary>
/// Displays the current user's friends and friend requests.
/// </summary>
public partial class FriendsPage : CoreContentPage
{
    /// <inheritdoc/>
    public FriendsPage(FriendsViewModel viewModel) : base(viewModel)
    {
        this.InitializeComponent();
        this.BindingContext = viewModel;

        // Not awaited, so the page can appear before the account has resumed.
        viewModel.ResumeAccountAsync().SafeFireAndForget();
    }
}
