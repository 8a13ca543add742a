/*
 * Presents one game inside a collection: display fields such as artwork paths, description and
 * rating, plus observable preview state and collections of sources, links, developers and media
 * used when the game is previewed.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Zendavia.Models.Kollections;

public partial class KollectionGame : ZendaviaPresentationObject
{
	public long Id { get; set; }
	public long SortOrder { get; set; }
	public required string Name { get; set; }
	public string? Icon { get; set; }
	public string? Background { get; set; }
	public string? BackgroundTitleCard { get; set; }
	public string? Cover { get; set; }
	public string? Description { get; set; }
	public ParentalRating Rating { get; set; }
	
	public bool HasIcon => Icon != null;
	
	/// <summary>
	/// Left out of JSON serialisation; a null Background resolves to the bundled placeholder image
	/// name.
	/// </summary>
	[JsonIgnore] 
	public string BackgroundOrFallback => Background ?? "placeholder_game_background.png";



	#region Preview
	
	/// <summary>
	/// Generated observable properties raise change notifications, so a bound view updates when
	/// preview state or the inventory entry changes.
	/// </summary>
	[ObservableProperty]
	private bool _isPreviewEnabled;

	[ObservableProperty]
	private bool _isActive;
	
	[ObservableProperty]
	private InventoryGame? _inventoryGame;
	
	public ObservableCollection<InventoryGameSource> Sources { get; set; } = new();
	public ObservableCollection<GameLinkDto> Links { get; set; } = new();
	public ObservableCollection<Developer> Developers { get; set; } = new();
	public ObservableCollection<GameMedium> Media { get; set; } = new();
	public ObservableCollection<GameMedium> Videos { get; set; } = new();

	#endregion
}
