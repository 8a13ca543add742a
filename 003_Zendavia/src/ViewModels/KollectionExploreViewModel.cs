/*
 * Holds the kollection shown on the explore page, which Shell navigation can set through the
 * "Kollection" query parameter or a KollectionSelectedMessage can set, starting from the shared
 * DetailedKollectionViewModel.Instance.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Kollections;
using Microsoft.Maui.Controls;

namespace Zendavia.ViewModels;

[QueryProperty(nameof(Kollection), nameof(Kollection))]
public partial class KollectionExploreViewModel : ViewModelBase
{
    [ObservableProperty]
    private DetailedKollectionViewModel kollection;

    public KollectionExploreViewModel(ViewModelDeps deps) : base(deps)
    {
        Kollection = DetailedKollectionViewModel.Instance;
        // The handler overwrites Kollection on every message, so the most recent selection
        // replaces any value from navigation.
        Deps.Messenger.Register<KollectionSelectedMessage>(this, (_, msg) =>
        {
            Kollection = msg.Value;
        });
    }
}
