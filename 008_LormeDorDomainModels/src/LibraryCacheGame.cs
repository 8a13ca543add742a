/*
 * One cached library entry for a product inside a LibraryCacheScope, carrying GameData text plus
 * per-entry sort position, play time and favorite, hidden and recent flags.
 */
using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

public sealed class LibraryCacheGame : TrackedEntityBase
{
	public Guid ScopeId { get; set; }
	public LibraryCacheScope Scope { get; set; }
	public long ProductId { get; set; }
	/// <summary>
	/// Defaults to an empty string rather than null, so reads need no null check.
	/// </summary>
	public string GameData { get; set; } = string.Empty;
	public int SortIndex { get; set; }
	public bool Favorite { get; set; }
	public bool Hidden { get; set; }
	public int PlayTime { get; set; }
	public bool RecentlyVisible { get; set; }
	public string? DefaultSourceInternalName { get; set; }
}
