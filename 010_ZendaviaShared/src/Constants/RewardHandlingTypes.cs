/*
 * Maps a reward type string to flags that say which kinds of data it handles. The only entry is
 * GameAchievement: amounts, toggles and media are on, critical dates are off, and a parent is
 * required. Looking up any other key with the indexer throws KeyNotFoundException, so use
 * TryGetValue instead.
 */
namespace Zendavia.Shared.Constants;

public static class RewardHandlingTypes
{
    public static readonly Dictionary<string, RewardHandlingTypeData> HandlingInfo = new()
    {
        { RewardTypes.GameAchievement, new RewardHandlingTypeData
            {
                HasAmounts = true,
                HasCriticalDates = false,
                HasToggles = true,
                HasMedia = true,
                MustHaveParent = true
            }
        }
    };
    public struct RewardHandlingTypeData()
    {
        public bool HasAmounts { get; set; } = false;
        public bool HasCriticalDates { get; set; } = false;
        public bool HasToggles { get; set; } = false;
        public bool HasMedia { get; set; } = false;
        public bool MustHaveParent { get; set; } = false;
    }
}
