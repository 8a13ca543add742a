/*
 * Adds no members of its own, so it carries only the tracked base fields.
 */
namespace Zendavia.Shared.Dtos.v1;

public class ProductBuildDto: TrackedDtoBase
{
}
