/*
 * API error with the fixed code InvalidFileType, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class InvalidFileTypeApiError() : BadRequestApiError("InvalidFileType");
