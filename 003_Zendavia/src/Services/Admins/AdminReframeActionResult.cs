/*
 * Holds a nullable error message as the outcome of an admin action.
 */
namespace Zendavia.Services.Admins;

public sealed record AdminReframeActionResult(string? Error);
