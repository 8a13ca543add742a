using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Library;

/// <summary>
/// The product a game found through another launcher was stored as.
/// </summary>
public class StoreForeignGameResponse : IZendaviaEntity
{
    public long ProductId { get; set; }
}
