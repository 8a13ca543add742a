/*
 * App platform ids with the same names and numbers as AnalyticsAppPlatform, minus Unknown (0).
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum AppPlatformId
{
    Desktop = 1,
    Mobile = 2,
    Web = 3
}
