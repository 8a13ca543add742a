namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// A game found through another launcher, stored under its name and that launcher's product source.
/// </summary>
public class StoreForeignGameDto
{
    public required string GameName { get; set; }

    public required string ProductSourceInternalName { get; set; }
}
