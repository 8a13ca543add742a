namespace Zendavia.Shared.Contracts.Ecom;

/// <summary>は支払い手段の要約。</summary>
public sealed record PaymentMethodSummary(string Type, string CardBrand, string CardLast4);
