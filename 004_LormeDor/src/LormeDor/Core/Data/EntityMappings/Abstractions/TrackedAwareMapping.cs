/*
 * Base for configurations of TrackedEntityBase types. Configure forwards straight to
 * ConfigureEntity, so subclasses supply only their entity-specific rules.
 */
using LormeDor.Domain.Models.Abstractions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings.Abstractions;

public abstract class TrackedAwareMapping<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : TrackedEntityBase
{
    public abstract void ConfigureEntity(EntityTypeBuilder<TEntity> builder);

    public void Configure(EntityTypeBuilder<TEntity> builder)
    {
        ConfigureEntity(builder);
    }
}
