using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Ecom;

/// <summary>は金額の要約 (小さい通貨単位の数値 + 表示用の文字列) を表す。</summary>
public sealed record PriceSummary(long Amount, CurrencyId CurrencyId, string DisplayValue);
