/*
 * API error with the fixed code InvalidFileSignature, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class InvalidFileSignatureApiError() : BadRequestApiError("InvalidFileSignature");
