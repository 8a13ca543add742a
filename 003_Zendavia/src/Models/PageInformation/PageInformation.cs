/*
 * Records describing a page's information content: a titled, versioned definition holding an
 * ordered list of sections, each with a required body.
 */
using Zendavia.Mvvm;

using System.Collections.Generic;

namespace Zendavia.Models.PageInformation;

public record PageInformationDefinition : IZendaviaEntity
{
    public required string Title { get; set; }
    /// <summary>
    /// Optional, and empty when unset.
    /// </summary>
    public string InfoUrl { get; set; } = string.Empty;
    public required IReadOnlyList<PageInformationSection> Sections { get; set; }
    public required int Version { get; set; }
}

public record PageInformationSection : IZendaviaEntity
{
    public string? SectionKey { get; set; }
    public string? Heading { get; set; }
    public required string Body { get; set; }
}
