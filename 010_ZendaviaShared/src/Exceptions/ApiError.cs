using Zendavia.Shared.Utilities.Analytics;
using Zendavia.Shared.Utilities.RequestContext;

namespace Zendavia.Shared.Exceptions;

/// <summary>
/// Errors compare equal by ErrorCode alone, so two instances with the same code but different
/// exceptions are equal.
/// </summary>
public abstract class ApiError(string errorCode) : IEquatable<ApiError>
{
    /// <summary>
    ///     The unique error code for the API Error.
    /// </summary>
    public string ErrorCode { get; } = errorCode;

    /// <summary>
    ///     The exception that caused the error.
    /// </summary>
    public Exception? Exception { get; init; }
    
    public bool SuppressReport { get; init; }

    /// <summary>
    /// A null other gives false since null never equals the non-null code.
    /// </summary>
    public bool Equals(ApiError? other) => other?.ErrorCode == ErrorCode;

    public static bool operator ==(ApiError? left, ApiError? right)
        => left is null ? right is null : left.Equals(right);

    public static bool operator !=(ApiError? left, ApiError? right) => !(left == right);

    public override bool Equals(object? obj) => obj is ApiError other && other.ErrorCode == ErrorCode;

    /// <summary>
    /// Consistent with Equals: the hash depends only on ErrorCode.
    /// </summary>
    public override int GetHashCode() => ErrorCode.GetHashCode();
}
