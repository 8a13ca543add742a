#nullable enable

using System;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

/// <summary>
/// Represents a media item to create or update for a local game.
/// </summary>
/// <param name="Id">
/// The optional existing media identifier. When provided, the backend can update the existing row.
/// </param>
/// <param name="MediumType">
/// The logical media type (for example: "gallery" or "video").
/// </param>
/// <param name="Medium">
/// The media URI or local file path.
/// </param>
/// <param name="VideoThumbnail">
/// The optional thumbnail URI or local file path for video media.
/// </param>
/// <param name="SortOrder">
/// The explicit display sort order for the media item.
/// </param>
public sealed record LocalGameMediumUpsert(
	Guid?  Id,
	string MediumType,
	string Medium,
	string VideoThumbnail,
	int SortOrder = 0) : IZendaviaEntity;
