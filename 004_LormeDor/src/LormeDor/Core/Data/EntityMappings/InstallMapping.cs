/*
 * Install configuration adds no rules; the base class only forwards to this empty override, so
 * conventions decide everything.
 */
using LormeDor.Core.Data.EntityMappings.Abstractions;
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings;

public class InstallMapping : TrackedAwareMapping<Install>
{
    public override void ConfigureEntity(EntityTypeBuilder<Install> builder)
    {
    }
}
