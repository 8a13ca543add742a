/*
 * Records an Amount of one item, identified by ItemType and ItemId, held by an account and
 * profile, with source and external references and an optional ExpiryDate.
 */
using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

public class Entitlement : TrackedEntityBase
{
	public Guid AccountId { get; set; }
	public Guid ProfileId { get; set; }
	public required string ItemType { get; set; }
	public long ItemId { get; set; }
	public long ProductSourceId { get; set; }
	public int Amount { get; set; }
	public required string ExternalId { get; set; }
	public DateTime? ExpiryDate { get; set; }
}
