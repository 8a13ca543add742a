/*
 * Lets the user pick at most eight genres from a full list. The view model builds one item per
 * genre, preselecting those whose Id is in the given selection, and each item calls back into
 * ToggleGenre, which enforces the limit and refreshes the count text. Save and Cancel go through
 * IPopupCloser, so the popup raises Completed with the chosen list or null before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Resources.Strings;

namespace Zendavia.Controls.Popups;

public partial class EditGenresPopup : ZendaviaPopup, IPopupCloser
{
	public event Action<List<GamingGenre>> Completed;
	
	public EditGenresPopupViewModel ViewModel { get; }
	
	public EditGenresPopup(IEnumerable<GamingGenre> allGenres, IEnumerable<GamingGenre> selected = null)
	{
		InitializeComponent();
		
		ViewModel = new EditGenresPopupViewModel(allGenres, selected, this);
		BindingContext = ViewModel;
	}

	/// <summary>
	/// Completed fires before closing; a result that is not a List&lt;GamingGenre&gt;, as from
	/// Cancel, arrives as null.
	/// </summary>
	Task IPopupCloser.CloseAsync(object result)
	{
		Completed?.Invoke(result as List<GamingGenre>);
		return CloseAsync();
	}
}

public partial class EditGenresPopupViewModel : ObservableObject
{
	const int MaxGenres = 8;

	readonly IPopupCloser _popupCloser;

	public ObservableCollection<EditGenreItemViewModel> Genres { get; } = new();

	public EditGenresPopupViewModel(IEnumerable<GamingGenre> allGenres, IEnumerable<GamingGenre> selectedGenres, IPopupCloser popupCloser)
	{
		_popupCloser = popupCloser;

		// Matching by Id means preselected objects need not be the same instances; a null
		// selection starts empty.
		var selected = selectedGenres?.Select(genre => genre.Id).ToHashSet() ?? new HashSet<long>();

		foreach (var genre in allGenres)
			Genres.Add(new EditGenreItemViewModel(genre, selected.Contains(genre.Id), ToggleGenre));
	}
	
	public string Title => Strings.Common_Popup_SelectGenreLimit;

	/// <summary>
	/// Recomputed on every access, so counts always reflect current item states.
	/// </summary>
	public IEnumerable<EditGenreItemViewModel> SelectedGenreItems => Genres.Where(item => item.IsSelected);

	public IEnumerable<GamingGenre> SelectedGenres => SelectedGenreItems.Select(item => item.Genre);

	public string SelectedCountText => string.Format(Strings.Common_Popup_SelectedGenreFmt, SelectedGenreItems.Count(), MaxGenres);

	void ToggleGenre(EditGenreItemViewModel item)
	{
		if (item.IsSelected)
		{
			item.IsSelected = false;
			OnPropertyChanged(nameof(SelectedCountText));
			return;
		}

		// With eight already chosen, a further selection is silently ignored, while deselecting is
		// always allowed.
		if (SelectedGenreItems.Count() >= MaxGenres)
			return;

		item.IsSelected = true;
		OnPropertyChanged(nameof(SelectedCountText));
	}

	[RelayCommand]
	Task Cancel() =>
		_popupCloser.CloseAsync(null);

	[RelayCommand]
	Task Save() =>
		_popupCloser.CloseAsync(SelectedGenres.ToList());

}
