/*
 * Carries one store URL string as the payload of an import request.
 */
namespace Zendavia.Shared.Contracts.Games.Mobile;

public sealed record ImportMobileGameRequest(string StoreUrl);
