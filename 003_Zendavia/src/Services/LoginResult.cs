/*
 * Carries a login outcome: success without error, or failure with its ApiError.
 */
using Zendavia.Models;

namespace Zendavia.Services;

public record LoginResult(bool Success, ApiError? Error = null)
{
    public static LoginResult SuccessResult() => new(true);
    public static LoginResult FailureResult(ApiError error) => new(false, error);
}
