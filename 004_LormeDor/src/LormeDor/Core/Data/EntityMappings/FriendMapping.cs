/*
 * Empty Friend configuration, so the entity is mapped purely by EF Core conventions.
 */
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings;

public class FriendMapping : IEntityTypeConfiguration<Friend>
{
    public void Configure(EntityTypeBuilder<Friend> builder)
    {
    }
}
