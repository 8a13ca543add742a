/*
 * Lists all organization app themes and creates one from a DTO, reporting success as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Services.Organizations;

public interface IOrganizationAppThemeService
{
    Task<List<OrganizationAppTheme>> GetAll();
    Task<bool> Create(OrganizationAppThemeDto dto);
}
