/*
 * Carries a merchant's payment setup, profile, statement text, contact details and address. Every
 * property except Address2 uses both the required keyword and the [Required] attribute. On the
 * long and enum properties the attribute always passes, because value types are never null. For
 * those properties, only the required keyword forces a value at construction.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class MerchantDto
{
    [Required]
    public required long Id { get; set; }

    [Required]
    public required string Mcc { get; set; }

    [Required]
    public required MonetizationStatus MonetizationStatus { get; set; }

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
    /// The only optional address line; it carries no validation and may be null.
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
