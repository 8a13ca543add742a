/*
 * Toggle type names, each equal to its identifier, plus a table from a product kind to its
 * toggles. The single entry gives KreatorSubscriptionTier an Active toggle with default data.
 */
namespace Zendavia.Shared.Constants;

public static class ToggleTypes
{
    public const string Downloadable = nameof(Downloadable);
    public const string Active = nameof(Active);
    public const string Secret = nameof(Secret);
    public const string ServerOnly = nameof(ServerOnly);
    
    public static readonly Dictionary<string, Dictionary<string, ToggleTypeData>> ProductToggleInfo = new()
    {
        { "KreatorSubscriptionTier", new Dictionary<string,ToggleTypeData>
            {
                { Active, new ToggleTypeData() }
            }
        }
    };
    /// <summary>
    /// The explicit parameterless constructor makes new ToggleTypeData() apply the true
    /// initializers. By contrast, default(ToggleTypeData) leaves both flags false.
    /// </summary>
    public struct ToggleTypeData()
    {
        public bool Required { get; set; } = true;
        public bool Singleton { get; set; } = true;
    }
}
