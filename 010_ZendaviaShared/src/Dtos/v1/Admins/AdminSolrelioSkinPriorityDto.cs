/*
 * Immutable record that pairs a skin's id and text with a priority and start and end dates.
 */
using System;

namespace Zendavia.Shared.Dtos.v1.Admins;

public sealed record AdminSolrelioSkinPriorityDto(
    long Id,
    string Name,
    string Description,
    long Priority,
    DateTime StartDate,
    DateTime EndDate);
