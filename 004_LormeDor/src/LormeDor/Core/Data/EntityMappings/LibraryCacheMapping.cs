/*
 * Maps the cached library. A scope row, unique per account and profile, owns many cached game
 * rows, and deleting a scope deletes its games. Each cached game must carry GameData and caps
 * DefaultSourceInternalName at 256 characters.
 */
using LormeDor.Core.Data.EntityMappings.Abstractions;
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings;

/// <summary>One cached library scope per (account, profile). Cascades to its games
/// on delete.</summary>
public sealed class LibraryCacheScopeMapping : TrackedAwareMapping<LibraryCacheScope>
{
    public override void ConfigureEntity(EntityTypeBuilder<LibraryCacheScope> builder)
    {
        builder.HasIndex(x => new { x.AccountId, x.ProfileId }).IsUnique();

        builder.HasMany(x => x.Games)
            .WithOne(x => x.Scope)
            .HasForeignKey(x => x.ScopeId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}

public sealed class LibraryCacheGameMapping : TrackedAwareMapping<LibraryCacheGame>
{
    public override void ConfigureEntity(EntityTypeBuilder<LibraryCacheGame> builder)
    {
        // With the unique (ScopeId, ProductId) index, saving the same product twice in one scope
        // fails on the second insert instead of adding a duplicate row.
        builder.HasIndex(x => new { x.ScopeId, x.ProductId }).IsUnique();

        builder.Property(x => x.GameData).IsRequired();
        builder.Property(x => x.DefaultSourceInternalName).HasMaxLength(256);
    }
}
