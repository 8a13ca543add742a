/*
 * Transfer type names as string constants; Product Build contains a space.
 */
namespace Zendavia.Models.Transfers;

public static class TransferItems
{
    public const string TypeProductBuild = "Product Build";
    public const string TypeGame = "Game";
}
