/*
 * Registers a name-matching Mapster mapping from the organization app theme DTO to its model.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Organizations;
using Mapster;

namespace Zendavia.Mappers.v1;

public class OrganizationAppThemeRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<OrganizationAppThemeDto, OrganizationAppTheme>();
    }
}
