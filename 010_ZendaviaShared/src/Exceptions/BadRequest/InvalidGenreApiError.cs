/*
 * API error with the fixed code InvalidGenre, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class InvalidGenreApiError() : BadRequestApiError("InvalidGenre");
