/*
 * Tech requirement view: the same seven text fields as the update input, each of which must be set
 * when the object is built.
 */
using System;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class ZendaviaGameTechRequirementDto : DtoBase
{
    public required string OperatingSystem { get; set; }

    public required string RequirementType { get; set; }

    public required string Processor { get; set; }

    public required string Storage { get; set; }

    public required string Network { get; set; }

    public required string Ram { get; set; }

    public required string Graphics { get; set; }
}
