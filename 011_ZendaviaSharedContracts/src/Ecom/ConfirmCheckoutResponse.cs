using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Shared.Contracts.Ecom;

/// <summary>はチェックアウトを確認した結果のステータスを表す。</summary>
public sealed record ConfirmCheckoutResponse(CheckoutStatus CheckoutStatus);
