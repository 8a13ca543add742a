/*
 * API error with the fixed code NotFound, deriving straight from ApiError.
 */
namespace Zendavia.Shared.Exceptions.NotFound;

public class NotFoundApiError() : ApiError("NotFound");
