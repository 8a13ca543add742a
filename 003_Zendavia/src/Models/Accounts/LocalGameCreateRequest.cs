/*
 * Immutable request carrying a local game's name, file path and platform.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Models.Accounts;

public sealed record LocalGameCreateRequest(
    string Name,
    string FilePath,
    UnflaggedGamePlatformType Platform
) : IZendaviaEntity;
