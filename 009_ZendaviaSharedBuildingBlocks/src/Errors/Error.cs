/*
 * Describes a failure as an immutable record of a code, a category and an optional message, with
 * one factory per category so callers set the Type without naming the enum.
 */
namespace Zendavia.Shared.BuildingBlocks.Errors;

public sealed record Error(string Code, ErrorType Type, string? Message = null)
{
    /// <summary>
    /// Built through Unexpected on each read; since records compare by value, every read equals the
    /// others.
    /// </summary>
    public static Error Unknown => Unexpected("Unknown", "An unexpected error has occurred.");
    public static Error Validation(string code, string? message = null) => new(code, ErrorType.Validation, message);
    public static Error NotFound(string code, string? message = null) => new(code, ErrorType.NotFound, message);
    public static Error Conflict(string code, string? message = null) => new(code, ErrorType.Conflict, message);
    public static Error Unauthorized(string code, string? message = null) => new(code, ErrorType.Unauthorized, message);
    public static Error Forbidden(string code, string? message = null) => new(code, ErrorType.Forbidden, message);
    public static Error Unexpected(string code, string? message = null) => new(code, ErrorType.Unexpected, message);
    public static Error Unavailable(string code, string? message = null) => new(code, ErrorType.Unavailable, message);
    public static Error RateLimited(string code, string? message = null) => new(code, ErrorType.RateLimited, message);
}
