/*
 * Invoice event kinds; Paid (3) and Canceled (4) share names and numbers with InvoiceStatus, the
 * others differ in name.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum InvoiceEventType
{
    Created = 1,
    Finalized = 2,
    Paid = 3,
    Canceled = 4
}
