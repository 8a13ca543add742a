/*
 * Hosts the rating view-model and serves as its closer: whatever result the view-model passes to
 * CloseAsync is raised through Completed as a ParentalRating, and then the popup closes.
 */
using Zendavia.Models;

namespace Zendavia.Controls.Popups;

public partial class EditRatingPopup : IPopupCloser
{
    public event Action<ParentalRating>? Completed;

    public EditRatingPopupViewModel ViewModel { get; }

    public EditRatingPopup(string? currentRating)
    {
        InitializeComponent();

        ViewModel = new(currentRating, this);
        BindingContext = ViewModel;
    }

    Task IPopupCloser.CloseAsync(object? result)
    {
        Completed?.Invoke((result as ParentalRating)!);
        return CloseAsync();
    }
}
