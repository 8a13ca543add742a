/*
 * Shows page information for a page or by long identifier, with an optional force flag.
 */
using Zendavia.Models.PageInformation;

namespace Zendavia.Services;

public interface IPageInformationService
{
    Task RequestShowAsync(IPageWithInformation page, bool force = false);

    bool HasCurrentPageInformation(long identifier);

    Task RequestShowCurrentAsync(long identifier, bool force = false);
}
