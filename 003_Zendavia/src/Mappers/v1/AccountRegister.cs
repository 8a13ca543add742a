/*
 * Registers how an AccountDto maps onto an Account for the strict configuration built in
 * MapsterConfig.
 */
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;
using MapsterMapper;

namespace Zendavia.Mappers.v1;

public class AccountRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // Mapping never writes these Account members, so they keep their defaults. Ignoring them
        // also satisfies RequireDestinationMemberSource for any that lack a matching DTO source.
        config.NewConfig<AccountDto, Account>()
            .Ignore(dest => dest.FirstName)
            .Ignore(dest => dest.LastName)
            .Ignore(dest => dest.Phone)
            .Ignore(dest => dest.DateOfBirthUtc)
            .Ignore(dest => dest.PublicIdentifier)
            .Ignore(dest => dest.HasZendaviaPlus)
            .Ignore(dest => dest.IsAccountTypeSelected)
            .Ignore(dest => dest.CountryId);
    }
}
