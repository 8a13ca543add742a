/*
 * Categories an Error can carry; Unknown is zero, the default value.
 */
namespace Zendavia.Shared.BuildingBlocks.Errors;

public enum ErrorType
{
    Unknown = 0,
    Validation,
    NotFound,
    Conflict,
    Unauthorized,
    Forbidden,
    Unexpected,
    Unavailable,
    RateLimited,
}
