/*
 * Describes a game added locally for an account and profile, with optional paths for its file and
 * artwork, visibility flags and a release date. Genre, media, tag and vibe rows point back to it
 * through LocalGameId and are reached through its child collections.
 */
using System.ComponentModel.DataAnnotations;
using LormeDor.Domain.Models.Abstractions;
using Zendavia.Shared.Enums.Filters;

namespace LormeDor.Domain.Models;

public sealed class LocalGame : TrackedEntityBase
{
	/// <summary>
	/// Required also fails validation on an empty string, so the empty default must be replaced
	/// before validation passes.
	/// </summary>
	[Required]
	public string Name { get; set; } = string.Empty;
	public Guid AccountId { get; set; }
	public Guid ProfileId { get; set; }
	public string? Description { get; set; }
	public UnflaggedGamePlatformType Platform { get; set; }
	public string? FilePath { get; set; }
	public string? ExternalId { get; set; }
	public string? CoverFilePath { get; set; }
	public string? BackgroundFilePath { get; set; }
	public string? BackgroundTitleCardFilePath { get; set; }
	public string? IconFilePath { get; set; }
	public string? RatingCode { get; set; }
	public DateTime? ReleaseDateUtc { get; set; }
	public bool Hidden { get; set; }
	public bool Favorite { get; set; }

	/// <summary>
	/// Every collection starts empty, so children can be added without a null check.
	/// </summary>
	public ICollection<LocalGameGenre> Genres { get; set; } = [];
	public ICollection<LocalGameMedium> Media { get; set; } = [];
	public ICollection<LocalGamePublisher> Publishers { get; set; } = [];
	public ICollection<LocalGameDeveloper> Developers { get; set; } = [];
	public ICollection<LocalGameTag> Tags { get; set; } = [];
	public ICollection<LocalGameVibe> Vibes { get; set; } = [];
}
