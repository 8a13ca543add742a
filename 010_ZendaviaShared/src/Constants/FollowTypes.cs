/*
 * Follow type strings whose values match their names: Kreator, Publisher and Developer.
 */
namespace Zendavia.Shared.Constants;

public static class FollowTypes
{
    public const string Kreator = "Kreator";
    public const string Publisher = "Publisher";
    public const string Developer = "Developer";
}
