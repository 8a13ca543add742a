/*
 * Shows a popup after an update, with a version label and two commands bound from XAML: one closes
 * the popup, the other opens the patch notes in a secondary app window through the shell
 * management service. The popup is its own binding source.
 */
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using System;
using System.Windows.Input;
using Zendavia.Windowing;

namespace Zendavia.Controls.Popups.ZendaviaUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ZendaviaUpdateSuccessPopup : ZendaviaPopup
{
     private readonly IUpdateService _updateService;
     private readonly IShellManagementService _shellManagementService;

     public ICommand CloseCommand { get; }
     public ICommand PatchCommand { get; }

     public string CurrentVersionText { get; }

     public ZendaviaUpdateSuccessPopup(
          IUpdateService updateService,
          IShellManagementService shellManagementService
     )
     {
          _updateService = updateService;
          _shellManagementService = shellManagementService;

          // Read once at construction, so the label keeps the version from when the popup was
          // built, e.g. "Zendavia v" followed by CurrentVersion.
          CurrentVersionText = $"Zendavia v{_updateService.CurrentVersion}";

          CloseCommand = new Command(async () => await CloseAsync());
          PatchCommand = new Command(OnPatchNotes);

          InitializeComponent();

          // All get-only properties are assigned before this point, so bindings read their final
          // values on first evaluation.
          BindingContext = this;
     }

     /// <summary>
     /// Wraps the base close so the command's async lambda can await it.
     /// </summary>
     private Task CloseAsync()
     {
          return base.CloseAsync();
     }

     private void OnPatchNotes()
     {
          // Any exception from opening the shell is caught and discarded, so the command does not
          // throw back into the UI.
          try
          {
               _shellManagementService.OpenShell<Zendavia.Shells.ZendaviaWebView.AppShell>(
                    -4L,
                    ZendaviaWindowType.SecondaryApp,
                    null,
                    "https://support.vendor.example/s/topic/0TOUh0000001sXpOAI/patch-notes",
                    false
               );
          }
          catch (Exception)
          {
          }
     }
}
