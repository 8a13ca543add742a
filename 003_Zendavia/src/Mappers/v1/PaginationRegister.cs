/*
 * Registers Mapster mappings from the pagination filter to its query DTO, and from PaginationDto
 * to itself.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class PaginationRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<PaginationFilter, PaginationQuery>();
        // Both sides are the same open generic type, which configures copying one PaginationDto of
        // any item type into another.
        config.ForType(typeof(PaginationDto<>), typeof(PaginationDto<>));
    }
}
