/*
 * A named collection of games with a sort order and a variant number; variant 1 marks it as a
 * special card.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;

namespace Zendavia.Models.Kollections;

public class Kollection : ZendaviaPresentationObject
{
	public string Name { get; set; } = string.Empty;
	public long SortOrder { get; set; }
	public long Variant { get; set; }
	public bool IsSpecialCard => Variant == 1;
	public ObservableCollection<KollectionGame> Games { get; set; } = new();
}
