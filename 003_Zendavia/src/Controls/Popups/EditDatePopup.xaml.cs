/*
 * Shows a date editor whose view model closes the popup through IPopupCloser, which the popup
 * itself implements. Value starts from the given date or today. Save passes Value on and Cancel
 * passes null, and the popup raises Completed with that value before closing.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Controls.Popups;

public partial class EditDatePopupViewModel(DateTime? initialValue, string title, IPopupCloser popupCloser) : ObservableObject
{
    private readonly IPopupCloser _popupCloser = popupCloser;

    [ObservableProperty]
    public partial DateTime Value { get; set; } = initialValue ?? DateTime.Today;

    public string? Title { get; } = title;

    [RelayCommand]
    private Task Cancel() => _popupCloser.CloseAsync(null);

    [RelayCommand]
    private Task Save() => _popupCloser.CloseAsync(Value);
}

public partial class EditDatePopup : ZendaviaPopup, IPopupCloser
{
    public event Action<DateTime?>? Completed;
    public EditDatePopupViewModel ViewModel { get; }

    public EditDatePopup(DateTime? initialValue, string title)
    {
        InitializeComponent();
        ViewModel = new(initialValue, title, this);
        BindingContext = ViewModel;
    }

    Task IPopupCloser.CloseAsync(object? result)
    {
        // The "as DateTime?" cast turns any result that is not a DateTime, including null, into
        // null.
        Completed?.Invoke(result as DateTime?);
        return CloseAsync();
    }
}
