using Zendavia.Shared.Contracts.Games.Mobile;

namespace Zendavia.Shared.Dtos.v1.Play;

/// <summary>One ranked iOS pick.</summary>
public sealed record PlayMobilePickDto(
    MobileGameSearchResult Game,
    string Why,
    string Source = "app_store");
