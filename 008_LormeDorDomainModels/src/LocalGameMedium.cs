/*
 * One media entry of a LocalGame, held in Medium with an optional VideoThumbnail and a SortOrder
 * position.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

public sealed class LocalGameMedium : TrackedEntityBase
{
	[Required]
	public Guid LocalGameId { get; set; }

	[ForeignKey(nameof(LocalGameId))]
	public LocalGame? LocalGame { get; set; }

	/// <summary>
	/// Required rejects an empty type, MaxLength caps it at 32 characters, and new entries default
	/// to Image.
	/// </summary>
	[Required]
	[MaxLength(32)]
	public string MediumType { get; set; } = "Image";

	public string? Medium { get; set; }
	public string? VideoThumbnail { get; set; }
	public int SortOrder { get; set; }
}
