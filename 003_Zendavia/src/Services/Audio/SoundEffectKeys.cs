using Zendavia.Services.Audio.Interfaces;

namespace Zendavia.Services.Audio
{
    /// <summary>
    /// Defines a list of sound effect keys that map to embedded
    /// sound effect resources. This is what clients
    /// of the <see cref="ISoundEffectCollection"/> will use
    /// to reference sound effects.
    /// </summary>
    public static class SoundEffectKeys
    {
        /// <summary>
        /// Takes on the name/value of the key since that is how
        /// they are used so it is a tad easier to not deal
        /// with two unique strings
        /// </summary>
        public static string Sample { get; } = nameof(Sample).ToUpper();

        /// <summary>
        /// These keys are lowercase while Sample is uppercase, so lookups must use these properties
        /// rather than typed literals.
        /// </summary>
        public static string Close { get; } = nameof(Close).ToLower();
        public static string Error { get; } = nameof(Error).ToLower();
        public static string Launch { get; } = nameof(Launch).ToLower();
        public static string Navigate { get; } = nameof(Navigate).ToLower();
        public static string Open { get; } = nameof(Open).ToLower();
        public static string Scroll { get; } = nameof(Scroll).ToLower();
        /// <summary>
        /// Keys are compared case-sensitively by the default dictionary, so "Swish" and "swish"
        /// would be different entries.
        /// </summary>
        public static string Swish { get; } = nameof(Swish).ToLower();
    }
}
