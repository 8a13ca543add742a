#nullable enable

using System;
using Zendavia.Mvvm;
using System.Collections.Generic;

namespace Zendavia.Models.Accounts;

/// <summary>
/// Represents the full local game payload to send to the backend update pathway.
/// </summary>
/// <param name="Name">
/// The display name for the game.
/// </param>
/// <param name="FilePath">
/// The normalized executable or launch file path for the game.
/// </param>
/// <param name="Description">
/// The optional long-form description.
/// </param>
/// <param name="ExternalId">
/// The optional external identifier used by import workflows.
/// </param>
/// <param name="CoverFilePath">
/// The optional cover image reference.
/// </param>
/// <param name="BackgroundFilePath">
/// The optional background image reference.
/// </param>
/// <param name="BackgroundTitleCardFilePath">
/// The optional title-card image reference.
/// </param>
/// <param name="IconFilePath">
/// The optional icon image reference.
/// </param>
/// <param name="ReleaseDateUtc">
/// The optional release date value.
/// </param>
/// <param name="RatingCode">
/// The optional rating code identifier.
/// </param>
/// <param name="Media">
/// The full local media collection to upsert.
/// </param>
/// <param name="GenreIds">
/// The genre identifiers to associate.
/// </param>
/// <param name="Publishers">
/// The publisher names to associate.
/// </param>
/// <param name="Developers">
/// The developer names to associate.
/// </param>
/// <param name="Tags">
/// The tag names to associate.
/// </param>
/// <param name="Vibes">
/// The vibe names to associate.
/// </param>
public sealed record LocalGameUpdateRequest(
	string                               Name,
	string                               FilePath,
	string                               Description,
	string                               ExternalId,
	string                               CoverFilePath,
	string                               BackgroundFilePath,
	string                               BackgroundTitleCardFilePath,
	string                               IconFilePath,
	DateTime?                            ReleaseDateUtc,
	string                               RatingCode,
	IReadOnlyCollection<LocalGameMediumUpsert> Media,
	IReadOnlyCollection<long>                  GenreIds,
	IReadOnlyCollection<string>                Publishers,
	IReadOnlyCollection<string>                Developers,
	IReadOnlyCollection<string>                Tags,
	IReadOnlyCollection<string>                Vibes) : IZendaviaEntity;
