/*
 * Invoice status: Draft, Open, Paid or Canceled, numbered 1 to 4.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum InvoiceStatus
{
    Draft = 1,
    Open = 2,
    Paid = 3,
    Canceled = 4
}
