namespace Zendavia.Shared.Dtos.v1.Accounts.Library;

/// <summary>
/// A game of the account's library, looked up by its id.
/// </summary>
public class LibraryGameDetailDto : DtoBase
{
    public string Name { get; set; } = string.Empty;
}
