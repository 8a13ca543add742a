/*
 * Hosts the local-game view model and closes itself when RequestClose fires, using the event's
 * request (null on cancel) as the popup result.
 */
namespace Zendavia.Controls.Popups;

public partial class CreateLocalGamePopup : ZendaviaPopup<Zendavia.Models.Accounts.LocalGameCreateRequest>
{
    public CreateLocalGamePopup(CreateLocalGamePopupViewModel vm)
    {
        this.InitializeComponent();
        base.BindingContext = vm;
        vm.RequestClose += new Action<Zendavia.Models.Accounts.LocalGameCreateRequest>(
            reason => CloseAsync(reason));
    }
}
