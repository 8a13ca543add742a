/*
 * Wraps System.Text.Json with three shared option profiles, and the method name picks the profile.
 * Deserialize and Serialize use the general profile: property names match without regard to case,
 * numbers can be read from strings, output is indented and dates pass through
 * UtcToLocalDateTimeConverter. The geography pair only ignores name case. DeserializeFirstBase
 * keeps exact name case but still reads numbers from strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zendavia.Converters;

namespace Zendavia.Utilities.Json
{
    public static class JsonUtilities
    {
        /// <summary>
        /// The serializer locks an options instance after its first use, so these shared instances
        /// must be fully set up here and not changed later.
        /// </summary>
        private static JsonSerializerOptions defaultLowerSerializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            WriteIndented = true,
            Converters =
                    {
                        new UtcToLocalDateTimeConverter()
                    }
        };
        private static JsonSerializerOptions defaultGeographySerializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };

        private static JsonSerializerOptions defaultFirstBaseSerializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = false,
            NumberHandling = JsonNumberHandling.AllowReadingFromString
        };


        public static T? DeserializeFirstBase<T>(this string json)
        {
            // Unlike Deserialize, a JSON key "id" will not fill a property named Id here.
            return JsonSerializer.Deserialize<T>(json, defaultFirstBaseSerializerOptions);
        }

        public static T? Deserialize<T>(this string json)
        {
            return JsonSerializer.Deserialize<T>(json, defaultLowerSerializerOptions);
        }

        public static string Serialize<T>(T value)
        {
            return JsonSerializer.Serialize(value, defaultLowerSerializerOptions);
        }

        public static T? DeserializeGeography<T>(this string json)
        {
            return JsonSerializer.Deserialize<T>(json, defaultGeographySerializerOptions);
        }

        public static string SerializeGeography<T>(T value)
        {
            return JsonSerializer.Serialize(value, defaultGeographySerializerOptions);
        }
    }
}
