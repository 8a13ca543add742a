/*
 * Reward type names, each valued as its own identifier through nameof; they serve as keys in
 * RewardHandlingTypes.HandlingInfo.
 */
namespace Zendavia.Shared.Constants;

public static class RewardTypes
{
    public const string GameAchievement = nameof(GameAchievement);
}
