/*
 * Maps locally added games, which are scoped by required AccountId and ProfileId. Each game owns
 * six child collections: genres, media, publishers, developers, tags and vibes. Every child links
 * back through LocalGameId with cascade delete, so removing a game removes all of its child rows.
 * Genre and media relationships are declared both here and in their own mappings, so both
 * declarations must be kept in step when either is edited. Child string values are capped at 128
 * characters, and media types at 32.
 */
using LormeDor.Core.Data.EntityMappings.Abstractions;
using LormeDor.Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LormeDor.Core.Data.EntityMappings;

public sealed class LocalGameMapping : TrackedAwareMapping<LocalGame>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGame> builder)
    {
        builder.Property(x => x.AccountId).IsRequired();
        builder.Property(x => x.ProfileId).IsRequired();
        // On SQLite these lengths are stored in the model only, because the database itself does
        // not reject longer text; only Name and Platform are required.
        builder.Property(x => x.Name).IsRequired().HasMaxLength(256);
        builder.Property(x => x.Description).HasMaxLength(4000);
        builder.Property(x => x.FilePath).HasMaxLength(2048);
        builder.Property(x => x.ExternalId).HasMaxLength(256);
        builder.Property(x => x.CoverFilePath).HasMaxLength(2048);
        builder.Property(x => x.BackgroundFilePath).HasMaxLength(2048);
        builder.Property(x => x.BackgroundTitleCardFilePath).HasMaxLength(2048);
        builder.Property(x => x.IconFilePath).HasMaxLength(2048);
        builder.Property(x => x.Platform).IsRequired();
        builder.Property(x => x.RatingCode).HasMaxLength(256);

        // The cascade setting means deleting a LocalGame also deletes the matching child rows in
        // the same save.
        builder.HasMany(x => x.Genres)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Media)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Publishers)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Developers)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Tags)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Vibes)
            .WithOne(x => x.LocalGame)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}

public sealed class LocalGameGenreMapping : TrackedAwareMapping<LocalGameGenre>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGameGenre> builder)
    {
        builder.Property(x => x.GenreId).IsRequired();

        builder.HasOne(x => x.LocalGame)
            .WithMany(x => x.Genres)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        // The unique (LocalGameId, GenreId) pair allows a genre only once per game. The GenreId
        // index serves lookups of games by genre.
        builder.HasIndex(x => x.GenreId);
        builder.HasIndex(x => x.LocalGameId);
        builder.HasIndex(x => new { x.LocalGameId, x.GenreId }).IsUnique();
    }
}

public sealed class LocalGameMediumMapping : TrackedAwareMapping<LocalGameMedium>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGameMedium> builder)
    {
        // Overrides the convention table name, which would otherwise come from the DbSet name
        // LocalGameMedia.
        builder.ToTable("local_game_media");
        builder.HasKey(x => x.Id);
        builder.Property(x => x.MediumType).HasMaxLength(32).IsRequired();

        builder.HasOne(x => x.LocalGame)
            .WithMany(g => g.Media)
            .HasForeignKey(x => x.LocalGameId)
            .OnDelete(DeleteBehavior.Cascade);

        // This index is not unique, so the same medium may appear more than once for a game and
        // type.
        builder.HasIndex(x => new { x.LocalGameId, x.MediumType, x.Medium });
    }
}

public sealed class LocalGamePublisherMapping : TrackedAwareMapping<LocalGamePublisher>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGamePublisher> builder)
    {
        // The (LocalGameId, Name) index is not unique, so duplicate publisher names per game are
        // accepted; the developer, tag and vibe mappings below follow the same rule.
        builder.Property(x => x.Name).IsRequired().HasMaxLength(128);
        builder.HasIndex(x => new { x.LocalGameId, x.Name });
    }
}

public sealed class LocalGameDeveloperMapping : TrackedAwareMapping<LocalGameDeveloper>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGameDeveloper> builder)
    {
        builder.Property(x => x.Name).IsRequired().HasMaxLength(128);
        builder.HasIndex(x => new { x.LocalGameId, x.Name });
    }
}

public sealed class LocalGameTagMapping : TrackedAwareMapping<LocalGameTag>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGameTag> builder)
    {
        builder.Property(x => x.Value).IsRequired().HasMaxLength(128);
        builder.HasIndex(x => new { x.LocalGameId, x.Value });
    }
}

public sealed class LocalGameVibeMapping : TrackedAwareMapping<LocalGameVibe>
{
    public override void ConfigureEntity(EntityTypeBuilder<LocalGameVibe> builder)
    {
        builder.Property(x => x.Value).IsRequired().HasMaxLength(128);
        builder.HasIndex(x => new { x.LocalGameId, x.Value });
    }
}
