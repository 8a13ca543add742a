/*
 * Update input for a Solrelio skin. Unlike the create input, it carries a Priority, which may be
 * null.
 */
using System;
using System.Collections.Generic;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class UpdateSolrelioSkinDto
{
    public required string Name { get; set; }
    public required string Description { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public long? Priority { get; set; }
    /// <summary>
    /// Starts as an empty list, so leaving it out gives zero themes rather than null.
    /// </summary>
    public List<SolrelioAppThemeDto> AppThemes { get; set; } = new List<SolrelioAppThemeDto>();
}
