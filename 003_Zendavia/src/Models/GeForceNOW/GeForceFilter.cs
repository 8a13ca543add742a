/*
 * Holds filter state for a game list: two boolean flags and a list of genres, with Unfiltered true
 * only when none is set and ToString joining the state into query-style pairs.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;

namespace Zendavia.Models.GeForceNOW;

public partial class GeForceFilter : ZendaviaPresentationObject
{
	/// <summary>
	/// Filters to hide unowned games.
	/// </summary>
	[ObservableProperty, NotifyPropertyChangedFor(nameof(Unfiltered))]
	private bool hidden;
	/// <summary>
	/// Filters to only show favorited games.
	/// </summary>
	[ObservableProperty, NotifyPropertyChangedFor(nameof(Unfiltered))]
	private bool favorite;

	public bool Unfiltered => Genres.Count == 0 && !Hidden && !Favorite;

	public List<string> Genres = new List<string>();

	/// <summary>
	/// Adds the genre when absent and removes it when present, then raises Unfiltered's change,
	/// since the plain list raises none itself.
	/// </summary>
	public void ToggleGenre(string genre)
	{
		if (Genres.Contains(genre))
		{
			Genres.Remove(genre);
		}
		else
		{
			Genres.Add(genre);
		}

		OnPropertyChanged(nameof(Unfiltered));
	}

	public override string ToString()
	{
		var items = new List<string>();
		
		items.Add($"hidden={Hidden}");
		items.Add($"favorite={Favorite}");
		
		foreach (var genre in Genres)
		{
			items.Add("genres=" + genre);
		}

		// E.g. Hidden true, Favorite false, genre Action gives
		// hidden=True&favorite=False&genres=Action.
		string output = string.Join("&", items);
		return output;
	}
}
