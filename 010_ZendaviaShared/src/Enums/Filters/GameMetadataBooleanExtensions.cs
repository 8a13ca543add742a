namespace Zendavia.Shared.Enums.Filters;

public static class GameMetadataBooleanExtensions
{
	/// <summary>
	///     Converts the <see cref="GameMetadataBoolean"/> enum into the label shown in the library filter.
	/// </summary>
	public static string ToDisplayString(this GameMetadataBoolean metadata)
	{
		return metadata switch
		{
			GameMetadataBoolean.Hidden => "Hidden",
			GameMetadataBoolean.Favorite => "Favorite",
			GameMetadataBoolean.Installed => "Installed",
			GameMetadataBoolean.HasMods => "Has mods",
			_ => metadata.ToString(),
		};
	}
}
