namespace Zendavia.Shared.Contracts.Common;

/// <summary>はページング GET の共通レスポンスシェイプ。</summary>
/// <typeparam name="T">Items の要素型。</typeparam>
public sealed record PaginatedResponse<T>(
    IReadOnlyCollection<T> Items,
    int PageNumber,
    int PageSize,
    int TotalItems,
    int TotalPages);
