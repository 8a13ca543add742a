/*
 * Base for API errors in the content-too-large group; subclasses supply the code.
 */
namespace Zendavia.Shared.Exceptions.ContentTooLarge;

public abstract class ContentTooLargeApiError(string errorCode) : ApiError(errorCode);
