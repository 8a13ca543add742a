/*
 * Lets the user edit a string in a popup whose view model holds the text, a title and a live
 * character count. The Save and Cancel commands close the popup through IPopupCloser, which raises
 * Completed with the saved text, or null on cancel, before closing.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;

namespace Zendavia.Controls.Popups;

public partial class EditStringPopup : ZendaviaPopup, IPopupCloser
{
    public EditStringPopupViewModel ViewModel { get; }

    public event Action<string?>? Completed;

    public EditStringPopup(string initialValue, string title)
    {
        InitializeComponent();
        // Passing this lets the view model's commands reach the explicit CloseAsync below.
        ViewModel = new EditStringPopupViewModel(initialValue, title, this);
        BindingContext = ViewModel;
    }

    Task IPopupCloser.CloseAsync(object? result)
    {
        // A result that is not a string arrives as null, the same as a cancel.
        Completed?.Invoke(result as string);
        return CloseAsync();
    }
}

public partial class EditStringPopupViewModel : ObservableObject
{
    private readonly IPopupCloser _popupCloser;

    public EditStringPopupViewModel(string initialValue, string title, IPopupCloser popupCloser)
    {
        _popupCloser = popupCloser;
        // A null initial value becomes empty, so Value.Length in CharacterCountText has a string
        // to read.
        Value = initialValue ?? string.Empty;
        Title = title;
    }

    /// <summary>
    /// Each change to Value also refreshes CharacterCountText, such as twelve characters showing
    /// "12 / 500".
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CharacterCountText))]
    private string value = string.Empty;
    public int MaxLength => 500;
    public string Title { get; }
    public string CharacterCountText => $"{Value.Length} / {MaxLength}";

    [RelayCommand]
    private Task Cancel() => _popupCloser.CloseAsync(null);

    [RelayCommand]
    private Task Save() => _popupCloser.CloseAsync(Value);
}
