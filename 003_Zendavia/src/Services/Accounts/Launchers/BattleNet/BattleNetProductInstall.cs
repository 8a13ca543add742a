/*
 * Holds one product-database install record that the library scanner classifies.
 */
namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed record BattleNetProductInstall(
    string Uid,
    string ProductCode,
    string InstallPath,
    bool Installed,
    bool Playable,
    double UpdateProgress);
