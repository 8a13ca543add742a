/*
 * Converts between game IDs and vector IDs of the form "game_<id>", so 42 maps to "game_42" and
 * back.
 */
namespace Zendavia.Shared.Utilities;

public static class GameVectorUtilities
{
    #region Properties

    public const string PineconeVectorIdPrefix = "game_";

    #endregion Properties

    #region Methods

    public static string GetPineconeVectorIdFromGameId(long gameId)
    {
        return $"{PineconeVectorIdPrefix}{gameId}";
    }

    public static long GetGameIdFromPineconeVectorId(string pineconeVectorId)
    {
        // Parses the text after the first underscore without checking the prefix, and throws on
        // malformed input.
        return long.Parse(pineconeVectorId.Split("_")[1]);
    }

    public static bool TryGetGameIdFromPineconeVectorId(string pineconeVectorId, out long gameId)
    {
        gameId = 0;

        if (pineconeVectorId == null || !pineconeVectorId.StartsWith(PineconeVectorIdPrefix))
            return false;

        // Parses everything after the prefix, so "game_x" returns false with gameId left at 0.
        return long.TryParse(pineconeVectorId.Substring(PineconeVectorIdPrefix.Length), out gameId);
    }

    #endregion Methods
}
