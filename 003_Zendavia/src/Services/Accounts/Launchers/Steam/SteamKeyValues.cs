/*
 * Parses KeyValues1 text with escape sequences enabled and adds lookup helpers over the resulting
 * tree: case-insensitive child lookup, multi-step descent that yields null once any step misses,
 * and reads of leaf values as text, 64-bit integers or Unix timestamps.
 */
using System.Globalization;
using ValveKeyValue;

namespace Zendavia.Services.Accounts.Launchers.Steam;

static class SteamKeyValues
{
    static readonly KVSerializer _textSerializer       = KVSerializer.Create(KVSerializationFormat.KeyValues1Text);
    /// <summary>
    /// Upper bound for UnixTime, so seconds beyond what DateTimeOffset can hold give null instead
    /// of throwing.
    /// </summary>
    static readonly long         _maxUnixSeconds       = DateTimeOffset.MaxValue.ToUnixTimeSeconds();

    public static KVDocument Load(Stream stream)
        => _textSerializer.Deserialize(stream, new() { HasEscapeSequences = true });

    // ValveKeyValue 0.13: a document is itself the root object, a child's name is its key, and an
    // object is a collection when its value is one.
    extension(KVDocument document)
    {
        public KVObject Root => document;
    }

    extension(KVObject kv)
    {
        public bool IsCollection => kv.Value.ValueType == KVValueType.Collection;
    }

    /// <summary>
    /// Lets foreach in Child unpack each child into its name and the child itself.
    /// </summary>
    public static void Deconstruct(this KVObject kv, out string key, out KVObject value)
    {
        key = kv.Name;
        value = kv;
    }

    /// <summary>
    /// Returns the first matching child; a leaf has no children and gives null.
    /// </summary>
    public static KVObject? Child(this KVObject parent, string name)
    {
        if (!parent.IsCollection)
            return null;

        foreach ((string key, KVObject value) in parent.Children)
        {
            if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase))
                return value;
        }

        return null;
    }

    public static KVObject? Descend(this KVObject? parent, params string[] path)
    {
        KVObject? result = parent;
        foreach (var item in path)
            result = result is not null ? result.Child(item) : null;
        return result;
    }

    public static string? Text(this KVObject parent, string name)
        => parent.Child(name) is { IsCollection: false } child ? child.Value.ToString(CultureInfo.InvariantCulture) : null;

    public static long?      Int64   (this KVObject parent, string name)
        => long.TryParse(parent.Text(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value)
            ? value : null;

    public static DateTimeOffset? UnixTime(this KVObject parent, string name)
        => parent.Int64(name) is { } value and > 0 && value <= _maxUnixSeconds
            ? DateTimeOffset.FromUnixTimeSeconds(value)
            : null;
}
