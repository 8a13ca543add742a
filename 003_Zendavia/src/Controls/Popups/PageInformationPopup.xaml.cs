/*
 * Shows page information bound to the given view model and closes with whatever reason the view
 * model raises.
 */
namespace Zendavia.Controls.Popups;

using Enums;
using ViewModels.PageInformation;

public partial class PageInformationPopup : ZendaviaPopup<PageInfoCloseReason> {

    public PageInformationPopup(PageInformationPopupViewModel vm,
                                ResourceDictionary hostResources) {
        // Apply host resources so the popup inherits all app styles/converters.
        Resources = hostResources;
        // Runs after Resources is replaced, so the markup resolves the host's styles and
        // converters.
        InitializeComponent();

        BindingContext = vm;

        vm.RequestClose += reason => ClosePopup(reason);
    }

    private async void ClosePopup(PageInfoCloseReason reason) {
        // Nothing awaits an async void method, so close failures are caught and logged here.
        try {
            await CloseAsync(reason);
        }catch (Exception e) {
            Console.WriteLine(e);
        }
    }
}
