/*
 * Contract for looking up game backfill entries by string key, singly or in bulk, and for drawing
 * a given count of random entries either with repeats or unique.
 */
using Zendavia.Models.Backfills;
using System.Collections.Generic;

namespace Zendavia.Stores;

public interface IGameBackfillStore
{
    GameBackfill? GetByKey(string key);
    IEnumerable<string> GetAvailableKeys();
    IEnumerable<GameBackfill> GetByKeys(IEnumerable<string> keys);
    IEnumerable<GameBackfill> GetRandomAllowDuplicates(int count);
    IEnumerable<GameBackfill> GetRandomUnique(int count);
}
