/*
 * Page view model that takes ActiveId from Shell navigation, loads the matching AI conversation
 * point through the conversation service in InitializeAsync, and exposes it for binding. Its
 * cancel action maps onto the base BackCommand.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zendavia.Models.Accounts;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using LormeDor.Focus;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(ActiveId), nameof(ActiveId))]
public partial class AISearchAllViewModel : NavigationEnabledViewModelBase, IFocusCancel, IFocusCommand
{
  private readonly IAIConversationService _conversationService;
  
  [ObservableProperty()]
  private AIConversationPoint conversationPoint;
  [ObservableProperty()]
  private long activeId = -1;
  
  public AISearchAllViewModel(
    ViewModelDeps deps,
    IAIConversationService conversationService,
    IShellManagementService shellManagementService)
    : base(deps, shellManagementService)
  {
    _conversationService = conversationService;
  }

  public override async Task InitializeAsync()
  {
    // Setting the generated property raises change notification, so bound views refresh.
    ConversationPoint = await _conversationService.GetConversationPoint(ActiveId);
  }
  public System.Windows.Input.ICommand CancelCommand => BackCommand;
  public object CancelParameter => null;
}
