using System.Text.Json.Serialization;

namespace Zendavia.Shared.Contracts.ClientVersions;

/// <summary>はクライアント種別ごとの最低アプリバージョンを OS 種別ごとに返す共通レスポンス。</summary>
public sealed record ClientVersionsResponse(
    [property: JsonPropertyName("minimums")]
    IReadOnlyDictionary<string, IReadOnlyDictionary<string, string>> Minimums);
