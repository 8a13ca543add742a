#nullable enable

using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

/// <summary>
/// Represents a detected local game to create or update in the backend database.
/// </summary>
/// <param name="Name">
/// The display name of the detected game.
/// </param>
/// <param name="FilePath">
/// The normalized executable or launch file path for the game.
/// </param>
/// <param name="ExternalId">
/// An optional external identifier associated with the detected game.
/// </param>
public sealed record LocalGameDetectedUpsert(
	string Name,
	string FilePath,
	string ExternalId) : IZendaviaEntity;
