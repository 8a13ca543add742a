/*
 * Base for API errors in the unsupported-media-type group; subclasses supply the code.
 */
namespace Zendavia.Shared.Exceptions.UnsupportedMediaType;

public abstract class UnsupportedMediaTypeApiError(string errorCode) : ApiError(errorCode);
