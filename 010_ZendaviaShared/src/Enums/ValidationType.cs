/*
 * Lists validation choices, either none or URL, with None as the zero default.
 */
namespace Zendavia.Shared.Enums
{
	public enum ValidationType
	{
		None,
		URL
	}
}
