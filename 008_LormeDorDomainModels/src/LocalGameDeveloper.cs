using System.ComponentModel.DataAnnotations;
using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

/// <summary>
/// A developer named on a local game, at most 128 characters, ordered by SortOrder.
/// </summary>
public sealed class LocalGameDeveloper : TrackedEntityBase
{
	public Guid LocalGameId { get; set; }
	public LocalGame? LocalGame { get; set; }

	[Required]
	[MaxLength(128)]
	public string Name { get; set; } = string.Empty;
	public int SortOrder { get; set; }
}
