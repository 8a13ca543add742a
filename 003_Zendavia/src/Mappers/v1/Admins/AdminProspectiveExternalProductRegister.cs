/*
 * Registers a name-matching Mapster mapping from the admin prospective external product DTO to its
 * model.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;

namespace Zendavia.Mappers.v1.Admins;

public class AdminProspectiveExternalProductRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminProspectiveExternalProductDto, ProspectiveExternalProduct>();
    }
}
