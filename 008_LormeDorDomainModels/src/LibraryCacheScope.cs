/*
 * Groups cached library games under one account, profile, language, country and age group; Games
 * starts as an empty collection.
 */
using LormeDor.Domain.Models.Abstractions;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace LormeDor.Domain.Models;

public sealed class LibraryCacheScope : TrackedEntityBase
{
	public Guid AccountId { get; set; }
	public Guid ProfileId { get; set; }
	public long LanguageId { get; set; }
	public long CountryId { get; set; }
	public AgeGroupId AgeGroup { get; set; }
	public ICollection<LibraryCacheGame> Games { get; set; } = [];
}
