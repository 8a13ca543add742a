/*
 * Marks an entitlement's AccountId and ProfileId as required, making both columns NOT NULL; every
 * other property follows EF Core conventions.
 */
using LormeDor.Core.Data.EntityMappings.Abstractions;
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings;

public class EntitlementMapping : TrackedAwareMapping<Entitlement>
{
    public override void ConfigureEntity(EntityTypeBuilder<Entitlement> builder)
    {
        builder.Property(x => x.AccountId).IsRequired();
        builder.Property(x => x.ProfileId).IsRequired();
    }
}
