using System.Text.Json.Nodes;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

/// <summary>
/// One install rule of a Battle.net product, with its match conditions left as JSON.
/// </summary>
public sealed record BattleNetCatalogRule(JsonNode Match, bool AddsFullGame, bool FreeToPlay);
