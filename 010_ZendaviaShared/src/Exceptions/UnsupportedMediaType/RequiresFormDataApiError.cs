/*
 * API error with the fixed code RequiresFormData, in the unsupported-media-type group.
 */
namespace Zendavia.Shared.Exceptions.UnsupportedMediaType;

public class RequiresFormDataApiError() : UnsupportedMediaTypeApiError("RequiresFormData");
