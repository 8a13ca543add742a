/*
 * Supplies placeholder game entries, each with a negative id and cover and title-card image URLs
 * built from the client's static media base URL, under uppercase name keys. The constructor fills
 * a dictionary of factories once, and every lookup calls a factory, so each result is a newly
 * built object. Lookups by one key, by several keys or at random all read that dictionary and
 * never change it.
 */
using Zendavia.Clients;
using Zendavia.Models.Backfills;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zendavia.Stores
{
    public class GameBackfillStore : IGameBackfillStore
    {
        /// <summary>
        /// Holding functions instead of built objects means a caller changing a returned entry does
        /// not affect later lookups.
        /// </summary>
        private readonly Dictionary<string, Func<GameBackfill>> _backfillFactories;

        public GameBackfillStore()
        {
            _backfillFactories = new Dictionary<string, Func<GameBackfill>>
            {
                ["AXEL"] = () => new GameBackfill
                {
                    Id = -1,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/axel_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/axel_cover.png",
                },
                ["ANDREW"] = () => new GameBackfill
                {
                    Id = -6,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/andrew_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/andrew_cover.png",
                },
                ["FIONA"] = () => new GameBackfill
                {
                    Id = -3,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/fiona_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/fiona_cover.png",
                },
                ["KAI"] = () => new GameBackfill
                {
                    Id = -4,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/kai_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/kai_cover.png",
                },
                ["LUNA"] = () => new GameBackfill
                {
                    Id = -2,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/luna_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/luna_cover.png",
                },
                ["VILLAIN"] = () => new GameBackfill
                {
                    Id = -5,
                    BackgroundTitleCard = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/villain_bg_title_card.png",
                    Cover = ZendaviaClient.StaticZendaviaMediaBaseUrl + "/recently-played/villain_cover.png",
                },
            };
        }

        public GameBackfill? GetByKey(string key)
        {
            // The dictionary uses the default case-sensitive string comparer, so "AXEL" finds an
            // entry while "axel" returns null.
            if (_backfillFactories.TryGetValue(key, out var factory))
                return factory();
            return null;
        }

        public IEnumerable<string> GetAvailableKeys() => _backfillFactories.Keys;

        /// <summary>
        /// Runs lazily as the caller enumerates; unknown keys are skipped, and a key listed twice
        /// yields two separate objects, so ["KAI", "X", "KAI"] gives two KAI entries.
        /// </summary>
        public IEnumerable<GameBackfill> GetByKeys(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                if (_backfillFactories.TryGetValue(key, out var factory))
                    yield return factory();
            }
        }

        public IEnumerable<GameBackfill> GetRandomAllowDuplicates(int count)
        {
            var random = new Random();
            var keys = _backfillFactories.Keys.ToList();
            // A count of zero or less yields nothing; with six keys and a count of 10, some
            // entries must repeat.
            for (int i = 0; i < count; i++)
            {
                var key = keys[random.Next(keys.Count)];
                yield return _backfillFactories[key]();
            }
        }

        public IEnumerable<GameBackfill> GetRandomUnique(int count)
        {
            var random = new Random();
            // Ordering by a random number per pair shuffles the entries; a count above six still
            // yields only the six entries, each once, and a count of zero or less yields none.
            return _backfillFactories
                .OrderBy(_ => random.Next())
                .Take(count)
                .Select(pair => pair.Value());
        }
    }
}
