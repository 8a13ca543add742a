/*
 * API error with the fixed code MissingFile, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class MissingFileApiError() : BadRequestApiError("MissingFile");
