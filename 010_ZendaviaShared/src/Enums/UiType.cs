/*
 * Lists UI kinds with explicit numbers, which stay the same if members are reordered; JSON carries
 * the member name, and zero is None.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<UiType>))]
public enum UiType
{
	None = 0,
	Entry = 1,
	Editor = 2,
	Picker = 3,
	Pricing = 4,
	Sales = 5,
	Image = 6,
	GameUtility = 7,
	DatePicker = 8,
	CheckBox = 9,
	File = 10,
	EnumPicker = 11,
	Switch = 12
}
