/*
 * Builds the choices for a parental-rating picker popup and returns the user's pick through an
 * IPopupCloser. The constructor turns a fixed list of rating codes into RatingOptionViewModel
 * entries and pre-selects the one matching the current rating. Choosing an option marks it as
 * selected, then closes the popup with a new Models.ParentalRating built from that code's
 * definition. Cancel closes it with null.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Constants;

namespace Zendavia.Controls.Popups;

public partial class EditRatingPopupViewModel : ObservableObject
{

    private readonly IPopupCloser _popupCloser;

    public EditRatingPopupViewModel(string currentRating, IPopupCloser popupCloser)
    {
        _popupCloser = popupCloser;
        var normalizedRating = ParentalRatings.NormalizeCode(currentRating);

        // The order of this array sets the display order, and codes with no definition are
        // skipped, so the list can hold fewer than seven options.
        foreach (var code in new[] { "e", "e10", "t", "m", "ao", "rp", "rp+" })
        {
            var definition = ParentalRatings.GetDefinition(code);
            if (definition == null)
            {
                continue;
            }

            // An option starts selected only when its definition code matches the normalized
            // current rating, ignoring case.
            Ratings.Add(new RatingOptionViewModel
            {
                Code = definition.Code,
                Name = definition.Name,
                Image = definition.Image,
                IsSelected = string.Equals(definition.Code, normalizedRating, StringComparison.OrdinalIgnoreCase)
            });
        }
    }

    public ObservableCollection<RatingOptionViewModel> Ratings { get; } = [];

    public string Title => Strings.Common_Popup_ChooseRating;

    [RelayCommand]
    private Task Cancel() => _popupCloser.CloseAsync(null);

    [RelayCommand]
    private Task SelectRating(RatingOptionViewModel rating)
    {
        // A null parameter leaves the popup open and changes nothing.
        if (rating == null)
        {
            return Task.CompletedTask;
        }

        // The flags are updated before closing so that only the chosen option shows as selected.
        foreach (var item in Ratings)
        {
            item.IsSelected = item == rating;
        }

        return _popupCloser.CloseAsync(CreateRatingModel(rating.Code));
    }

    private static Models.ParentalRating CreateRatingModel(string rating)
    {
        // The code is looked up again, and an unknown code gives null, which closes the popup with
        // the same result as Cancel.
        var definition = ParentalRatings.GetDefinition(rating);
        return definition == null
            ? null
            : new()
            {
                RatingBody = definition.Code,
                RatingName = definition.Name,
                RatingImage = definition.Image
            };
    }
}

public partial class RatingOptionViewModel : ObservableObject
{
    public required string Code { get; init; }
    public required string Name { get; init; }
    public required string Image { get; init; }

    /// <summary>
    /// The generated property raises change notifications, so bound option views refresh when
    /// selection flags change.
    /// </summary>
    [ObservableProperty]
    public partial bool IsSelected { get; set; }
}
