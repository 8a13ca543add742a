/*
 * Lets the user pick an image file and upload it as the account's avatar or banner. Both commands
 * follow the same path: pick, open a stream, post it, then pass any response error to the view
 * model's Acronym.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Refit;

namespace Zendavia.Pages.Gamers;

public partial class AccountSettingsPage : Controls.Layout.CoreContentPage
{
    public AccountSettingsPage()
    {
        InitializeComponent();
    
        // Gives the view model the page's navigate command so view-model code can navigate through
        // the page.
        ViewModel.NavigateCommand = NavigateCommand;
    }

    /// <summary>
    /// RelayCommand generates a bindable command from this method for the page to use.
    /// </summary>
    [RelayCommand]
    public async Task UploadAvatar()
    {
        var result = await FilePicker.PickAsync(new PickOptions
        {
            PickerTitle = "Pick Avatar",
        });
        if (result == null)
        {
            // User canceled the picker
            return;
        }
        // The stream stays open only until the method returns, so the post must finish reading it
        // first. The full path is sent as the file name, with no content type.
        await using var stream = await result.OpenReadAsync();
        var response = await PostAvatar(new FileParameter(stream, result.FullPath, null));
        if(response.Error is not null)
            await ViewModel.Acronym.ErrorResponse(response.Error);
        
    }
    [RelayCommand]
    public async Task UploadBanner()
    {
        var result = await FilePicker.PickAsync(new PickOptions
        {
            PickerTitle = "Pick Banner",
        });
        if (result == null)
        {
            // User canceled the picker
            return;
        }
        await using var stream = await result.OpenReadAsync();
        var response = await PostBanner(new FileParameter(stream, result.FullPath, null));
        if(response.Error is not null)
            await ViewModel.Acronym.ErrorResponse(response.Error);
    }
}
