/*
 * Wraps a genre with a selection flag for a list. Toggle hands the item to a callback supplied by
 * the caller rather than flipping IsSelected itself.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;

namespace Zendavia.Controls.Popups;

public partial class EditGenreItemViewModel(GamingGenre genre, bool isSelected,
    Action<EditGenreItemViewModel> toggle) : ObservableObject
{
    public GamingGenre Genre { get; } = genre;
    public string? Name => Genre.Name;

    [ObservableProperty]
    public partial bool IsSelected { get; set; } = isSelected;

    [RelayCommand]
    private void Toggle() => toggle(this);
}
