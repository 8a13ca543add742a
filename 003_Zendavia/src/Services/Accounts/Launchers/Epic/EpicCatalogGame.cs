/*
 * Holds one catalog game: "namespace:id" key, app name, title.
 */
namespace Zendavia.Services.Accounts.Launchers.Epic;

public sealed record EpicCatalogGame(
    string CatalogId,
    string AppName,
    string Title);
