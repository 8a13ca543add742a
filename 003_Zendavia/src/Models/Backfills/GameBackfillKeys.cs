/*
 * Backfill keys as uppercase string constants; callers match on these values, so the string, not
 * the member name, is what counts.
 */
namespace Zendavia.Models.Backfills;

public static class GameBackfillKeys
{
    public const string Axel = "AXEL";
    public const string Luna = "LUNA";
    public const string Fiona = "FIONA";
    public const string Kai = "KAI";
    public const string Villian = "VILLAIN";
    public const string Andrew = "ANDREW";
    public const string Ixmelia = "IXMELIA";
}
