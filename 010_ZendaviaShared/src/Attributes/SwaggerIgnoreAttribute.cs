/*
 * A marker attribute for properties that carries no data and cannot be repeated on one property.
 */
namespace Zendavia.Shared.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class SwaggerIgnoreAttribute : Attribute
{
}
