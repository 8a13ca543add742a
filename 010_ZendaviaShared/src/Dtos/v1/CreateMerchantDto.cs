using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// The fields of a merchant to create: a MerchantDto without its id and monetization status.
/// </summary>
public class CreateMerchantDto
{
    /// <summary>
    /// The required keyword makes initializers set every field; [Required] also rejects a null or
    /// empty string at validation.
    /// </summary>
    [Required]
    public required string Mcc { get; set; }

    [Required]
    public required ZendaviaPaymentProcessor PaymentProcessor { get; set; }

    [Required]
    public required long DefaultCurrencyId { get; set; }

    // Merchant Profile
    [Required]
    public required string MerchantName { get; set; }
    [Required]
    public required string BusinessUrl { get; set; }
    [Required]
    public required string BusinessDescription { get; set; }

    // Statement & Contact
    [Required]
    public required string StatementDescription { get; set; }
    [Required]
    public required string ContactEmail { get; set; }
    [Required]
    public required string ContactFirstName { get; set; }
    [Required]
    public required string ContactLastName { get; set; }
    [Required]
    public required string ContactPhone { get; set; }

    // Address
    [Required]
    public required string Address1 { get; set; }
    /// <summary>
    /// Address2 is the only optional field, so null or empty passes here.
    /// </summary>
    public string? Address2 { get; set; }
    [Required]
    public required string City { get; set; }
    [Required]
    public required string StateProvince { get; set; }
    [Required]
    public required string PostalCode { get; set; }
    [Required]
    public required long CountryId { get; set; }
}
