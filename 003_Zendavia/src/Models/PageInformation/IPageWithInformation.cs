/*
 * Page that carries an opt-out key and its page information definition.
 */
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Models.PageInformation;

public interface IPageWithInformation
{
    OptOutKey OptOutKey { get; }
    PageInformationDefinition PageInformation { get; }
}
