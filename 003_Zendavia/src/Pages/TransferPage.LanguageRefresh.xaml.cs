/*
 * Keeps the transfer page's translated status texts current by subscribing at construction to the
 * shared language service's change event and having the bound view model refresh them.
 */
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models.Transfers;
using Zendavia.Services;
using Zendavia.ViewModels.Pages;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    public TransferPage(TransferPageViewModel viewModel) : base(viewModel)
    {
        this.InitializeComponent();
        
        // Update UI when translations change
        LanguageService.Instance.LanguageChanged += OnLanguageChanged;
    }

    private void OnLanguageChanged(object? sender, EventArgs e)
    {
        // If the binding context is null or not a transfer page view model, the language change is
        // ignored.
        if (BindingContext is TransferPageViewModel viewModel)
        {
            viewModel.UpdateTranslatedStatuses();
        }
    }
}
