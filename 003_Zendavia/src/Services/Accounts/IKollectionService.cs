/*
 * Declares the read operations for kollections: a full list, single kollections for the featured,
 * trending and Zendavia Plus slots, and an event's status and set. No member takes an argument, so
 * any filtering or account scoping has to happen inside the implementation.
 */
using Zendavia.Enums;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Accounts.Profiles;
using Zendavia.Models.Kollections;
using Zendavia.Models.Stores;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Dtos.v1.Organizations;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace Zendavia.Services.Accounts;

public interface IKollectionService
{
    Task<List<Kollection>> Get();
    Task<Kollection> GetFeatured();
    Task<Kollection> GetTrending();
    Task<Kollection> GetZendaviaPlus();
    /// <summary>
    /// Returns only a status DTO, while GetEvent returns a whole KollectionSet.
    /// </summary>
    Task<PublicEventKollectionStatusDto> GetEventStatus();
    Task<KollectionSet> GetEvent();
}
