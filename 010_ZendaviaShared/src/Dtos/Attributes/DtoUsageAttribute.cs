/*
 * Marks a class with the DTO usage kinds it serves; it can appear once per class and is not
 * inherited by subclasses.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.Attributes;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class DtoUsageAttribute : Attribute
{
  public DtoUsageAttribute(params DtoUsageType[] dtoTypes)
  {
    DtoTypes = [.. dtoTypes];
  }

  public List<DtoUsageType> DtoTypes { get; }
}
