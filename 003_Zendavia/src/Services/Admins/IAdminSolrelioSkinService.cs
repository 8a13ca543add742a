/*
 * Lists all Solrelio skins and updates one skin's priority, start date and end date by id.
 */
using Zendavia.Shared.Dtos.v1;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminSolrelioSkinService
{
    Task<IReadOnlyList<SolrelioSkinDto>> GetAllAsync();
    Task<SolrelioSkinDto> UpdateSettingsAsync(long id, long priority, DateTime startDate, DateTime endDate);
}
