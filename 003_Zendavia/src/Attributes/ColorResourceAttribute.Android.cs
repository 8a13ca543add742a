/*
 * Marks a property with a resource name. The name defaults to the decorated property's own name
 * through CallerMemberName, or becomes Unknown if null is passed.
 */
using System.Runtime.CompilerServices;

namespace Zendavia.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class ColorResourceAttribute : Attribute
{
    public string ResourceName { get; private set; }

    public ColorResourceAttribute([CallerMemberName] string resourceName = null)
    {
        ResourceName = resourceName ?? "Unknown";
    }
}
