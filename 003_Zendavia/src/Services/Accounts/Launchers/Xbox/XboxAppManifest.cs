/*
 * Holds a package's identity, publisher and optional application id, and joins them into an app
 * user model id.
 */
namespace Zendavia.Services.Accounts.Launchers.Xbox;

public sealed record XboxAppManifest(string IdentityName, string Publisher, string? ApplicationId)
{
	public string? AppUserModelId => ApplicationId is not null
		? $"{XboxPackageFamilyName.From(IdentityName, Publisher)}!{ApplicationId}"
		: null;
}
