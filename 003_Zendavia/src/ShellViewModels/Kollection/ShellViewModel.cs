/*
 * Kollection shell view model with no members of its own; all shell behavior comes from
 * ShellViewModelBase, which receives the initialization context.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.InternalMessages;
using Zendavia.Services;
using Zendavia.Services.Users;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.StateManagement;

namespace Zendavia.ShellViewModels.Kollection;

public partial class ShellViewModel : ShellViewModelBase
{
    public ShellViewModel(ShellInitializationContext ctx) : base(ctx)
    {

    }
}
