/*
 * A named group of collections with an optional description and banner; HasBanner is true only
 * when BannerUrl is set, and the background and banner colours are held as integers.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;

namespace Zendavia.Models.Kollections;

public class KollectionSet : ZendaviaPresentationObject
{
	public string Name { get; set; } = string.Empty;
	public string? Description { get; set; }
	public string? BannerUrl { get; set; }
	public bool HasBanner => BannerUrl != null;
	public int BackgroundColorArgb { get; set; }
	public int BannerColorArgb { get; set; }
	public ObservableCollection<Kollection> Kollections { get; set; } = new();
}
