/*
 * Drives a shell whose content follows XboxUrl, which starts empty and falls back to homeUrl on
 * initialization. NavigateToInitializationGame sets a game launch URL, and GoToHomePage resets the
 * URL to homeUrl and pops to the root.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services;

namespace Zendavia.ShellViewModels.XboxCloud;

public partial class ShellViewModel : Abstractions.ShellViewModelBase
{
    public const string homeUrl = "https://www.xbox.com/en-US/play";

    [ObservableProperty]
    private string xboxUrl = string.Empty;

    public ShellViewModel(ShellInitializationContext ctx)
        : base(ctx)
    {
    }

    public override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		try
        {
            // A URL that is already set, such as a launch URL, is kept instead of being replaced.
            if (string.IsNullOrEmpty(XboxUrl))
            {
                XboxUrl = homeUrl;
            }
            
        }
        catch (Exception)
        {
        }
    }

	#region commands

	[RelayCommand]
	async Task GoToHomePage()
	{
        XboxUrl = string.Empty;
        XboxUrl = homeUrl;
	    await PopToRootAsync();
	}

    #endregion

    public void NavigateToInitializationGame(InventoryGameSource source)
    {
        // For example, an InstallationId of 42 gives homeUrl followed by /launch/42.
        XboxUrl = $"{homeUrl}/launch/{source.InstallationId}";
    }
}
