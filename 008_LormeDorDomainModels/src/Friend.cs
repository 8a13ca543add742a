using Zendavia.Shared.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace LormeDor.Domain.Models;

/// <summary>
/// A cached snapshot of a friend, stored in the local database.
/// </summary>
public class Friend
{
	/// <summary>The account GUID of the friend.</summary>
	[Key]
	public Guid Id { get; set; }

	/// <summary>User-facing display name.</summary>
	public required string DisplayName { get; set; }

	/// <summary>Avatar URL or data-URL. May be null when the user has no custom icon.</summary>
	public string? Icon { get; set; }

	/// <summary>
	/// Index into the client's fallback-colour palette used when the avatar image fails to load.
	/// </summary>
	public int FallbackColorIndex { get; set; }

	/// <summary>
	/// Relationship status at the time of the last sync.
	/// </summary>
	public UserRelationshipRelativeStatus RelationshipStatus { get; set; }
}
