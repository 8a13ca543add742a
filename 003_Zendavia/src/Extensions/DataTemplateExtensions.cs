using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Zendavia.Extensions;

public static class DataTemplateExtensions
{
	/// <summary>
	/// The property is cached from the first template's runtime type. Any later template of a
	/// different subtype is read through this same PropertyInfo.
	/// </summary>
	private static PropertyInfo? _dataTemplateIdProperty;
	
	/// <summary>
	/// Retrieves the internal ID of a given DataTemplate instance.
	/// </summary>
	/// <param name="dataTemplate">
	/// The DataTemplate instance from which the internal ID will be retrieved.
	/// </param>
	/// <returns>
	/// The string representation of the internal ID, or null if the DataTemplate is null.
	/// </returns>
	[return: NotNullIfNotNull(nameof(dataTemplate))]
	public static string? GetId(this DataTemplate? dataTemplate)
	{
		if (dataTemplate is null)
		{
			return null;
		}
		
		// Reflection on a non-public "Id" property. If it is not found, the result is an empty
		// string, not null.
		_dataTemplateIdProperty ??= dataTemplate.GetType()
			.GetProperty("Id", BindingFlags.NonPublic | BindingFlags.Instance);

		return _dataTemplateIdProperty?.GetValue(dataTemplate)?.ToString() 
			   ?? string.Empty;
	}
}
