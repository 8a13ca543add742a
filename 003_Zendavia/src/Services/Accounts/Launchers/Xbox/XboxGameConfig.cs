/*
 * Carries a game's store id, its name and whether it is an add-on.
 */
namespace Zendavia.Services.Accounts.Launchers.Xbox;

public sealed record XboxGameConfig(string StoreId, string Name, bool IsAddOn);
