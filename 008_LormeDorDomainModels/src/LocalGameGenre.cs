/*
 * Links a LocalGame to one genre by GenreId, with LocalGame as the optional navigation for
 * LocalGameId.
 */
using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

public sealed class LocalGameGenre : TrackedEntityBase
{
	public Guid LocalGameId { get; set; }
	public LocalGame? LocalGame { get; set; }
	public long GenreId { get; set; }
}
