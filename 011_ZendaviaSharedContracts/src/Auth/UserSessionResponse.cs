using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// Encapsulates the response containing session details for a user, including account information,
/// country ID, and activity status. The session response is typically a return value from an
/// authentication or session management service and serves as a representation of the user's
/// authentication state and membership properties within the application.
/// </summary>
/// <param name="AccountId">Gets the unique identifier of the user's account associated with the session.</param>
/// <param name="LegacyAccountId">
/// The legacy account reference. Legacy identity providers (e.g. WordPress) may issue account numbers
/// with a letter suffix, which this field preserves exactly as issued. The suffix — if any — indicates
/// which community the account belongs to.
/// </param>
/// <param name="CountryId">The country identifier linked to the user's session.</param>
/// <param name="HasZendaviaPlus"> Gets a value indicating whether the user has Zendavia premium privileges.</param>
/// <param name="IsAccountTypeSelected"> Gets a value indicating whether the user has selected their account type (e.g. Creator, Shopper, Enterprise).</param>
/// <param name="ProfileRequired">
/// Obsolete. Always <c>false</c>. The profile is always considered valid once created.
/// Kept for backward compatibility and will be removed in a future version.
/// <br/>The value used to be <c>true</c> when the user does not have a valid profile for the application workspace (e.g. web, mobile).
/// </param>
public sealed record UserSessionResponse(Guid AccountId, string LegacyAccountId, CountryId CountryId, bool HasZendaviaPlus, bool IsAccountTypeSelected, [property: Obsolete("This property is deprecated and will be removed in future versions.")] bool ProfileRequired, SessionResponseProfile Profile);
