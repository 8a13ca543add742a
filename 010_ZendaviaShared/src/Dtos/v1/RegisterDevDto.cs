/*
 * Bundles account registration, a developer display name, the organization to create and its
 * merchant setup into one request in which every part is required.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class RegisterDevDto
{
    public required RegisterDto Register { get; set; }

    public required string DevDisplayName { get; set; }

    public required CreateOrganizationDto Organization { get; set; }

    public required CreateMerchantDto Merchant { get; set; }
}
