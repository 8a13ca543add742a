/*
 * Finds the account's skin in the available skin list and assigns it to the appearance service,
 * whose setter persists the choice.
 */
using Zendavia.Services.Accounts;

namespace Zendavia.Services.Appearance;

public sealed class ProfileSkinApplier
{
    private readonly IAccountSkinService _accountSkinService;
    private readonly IAppearanceService _appearanceService;
    private readonly Zendavia.StateManagement.IUserSession _userSession;

    public ProfileSkinApplier(
        IAccountSkinService accountSkinService,
        IAppearanceService appearanceService,
        Zendavia.StateManagement.IUserSession userSession)
    {
        _accountSkinService = accountSkinService;
        _appearanceService = appearanceService;
        _userSession = userSession;
    }

    /// <summary>
    /// Applies the given skin key. Returns without assigning when the skin
    /// list is empty — the currently active skin is preserved.
    /// </summary>
    public async Task ApplyAsync(string? profileSkinKey)
    {
        var skins = await _accountSkinService.GetAll();
        if (skins.Count == 0)
        {
            return;
        }

        // Name of the skin whose Id matches the current role's skin id; it is null when there is
        // no role or no match.
        var roleSkin = skins.FirstOrDefault(s => s.Id == _userSession.CurrentAccountRole?.SolrelioSkinId)?.Name;
        var resolvedSkinKey = LormeDor.Core.Appearance.SkinKeyResolver.Resolve(profileSkinKey, roleSkin);
        // A resolved key that isn't in the list still becomes the active skin, with only its Name
        // set.
        _appearanceService.ActiveSkin = skins.FirstOrDefault(s => s.Name == resolvedSkinKey)
            ?? new Models.SolrelioSkin { Name = resolvedSkinKey };
    }
}
