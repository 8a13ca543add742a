/*
 * Base for API errors in the bad-request group; subclasses supply the code.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public abstract class BadRequestApiError(string errorCode) : ApiError(errorCode);
