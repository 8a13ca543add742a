namespace Zendavia.Shared.Contracts.Ecom;

/// <summary>はチェックアウトの開始レスポンス (クライアントの決済フォームに渡す)。</summary>
public sealed record StartCheckoutResponse(string ClientSecret);
