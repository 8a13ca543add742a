/*
 * API error with the fixed code FeaturedKollectionMustExist, in the bad-request group.
 */
namespace Zendavia.Shared.Exceptions.BadRequest;

public class FeaturedKollectionMustExistApiError() : BadRequestApiError("FeaturedKollectionMustExist");
