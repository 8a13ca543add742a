/*
 * Adds creation and last-update timestamps to every entity that derives from EntityBase through
 * it.
 */
namespace LormeDor.Domain.Models.Abstractions;

public abstract class TrackedEntityBase : EntityBase
{
	public DateTime CreatedDate { get; set; }
	public DateTime UpdatedDate { get; set; }
}
