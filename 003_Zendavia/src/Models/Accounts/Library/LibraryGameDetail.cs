using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Library;

/// <summary>
/// A game of the library, looked up by its id.
/// </summary>
public class LibraryGameDetail : IZendaviaEntity
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
}
