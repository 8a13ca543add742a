/*
 * Builds a MAUI ResourceDictionary from a theme by reflecting over its string properties marked
 * with ColorResourceAttribute. Each value is parsed into a Color and stored under the attribute's
 * resource name.
 */
using System.Reflection;
using Zendavia.Attributes;
using Zendavia.Models.Abstractions;
using Microsoft.Maui.Graphics;

namespace Zendavia.Extensions;

public static class AppThemeExtensions
{
	public static ResourceDictionary AsResourceDictionary(this IAppTheme theme)
	{
		var dictionary = new ResourceDictionary();
		foreach (var prop in theme.GetType().GetProperties()
			         .Where(property => property.IsDefined(typeof(ColorResourceAttribute), false)))
		{
			if (prop.PropertyType != typeof(string)) continue;

			if (prop.GetValue(theme) is not string value) continue;

			var attribute = prop.GetCustomAttribute<ColorResourceAttribute>();
			// A value that Color.TryParse rejects is skipped, so its key is left out rather than
			// throwing.
			if (attribute is not null && Color.TryParse(value, out var color))
			{
				dictionary[attribute.ResourceName] = color;
			}
		}

		return dictionary;
	}
}
