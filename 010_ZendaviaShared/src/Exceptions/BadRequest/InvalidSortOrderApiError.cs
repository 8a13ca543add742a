/*
 * API error with the fixed code InvalidSortOrder, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class InvalidSortOrderApiError() : BadRequestApiError("InvalidSortOrder");
