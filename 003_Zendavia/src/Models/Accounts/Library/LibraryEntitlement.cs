using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Library;

/// <summary>
/// One entitlement of the library (own or gifted): the product it grants.
/// </summary>
public class LibraryEntitlement : IZendaviaEntity
{
    public long Id { get; set; }
    public long ProductId { get; set; }
}
