/*
 * Reports whether a method overrides one declared in a base type.
 */
using System.Reflection;

namespace Zendavia.Extensions;

public static class MethodInfoExtensions
{
	public static bool IsOverride(this MethodInfo methodInfo)
		=> methodInfo.GetBaseDefinition().DeclaringType != methodInfo.DeclaringType;
}
