namespace Zendavia.Shared.Contracts.Auth;

/// <summary>The state of the current browser session as seen by the server.</summary>
public enum CurrentSessionState
{
    /// <summary>The session is valid, not expired, and not locked. The user can interact normally.</summary>
    Active = 1,

    /// <summary>The session is disabled (locked). The user must enter their password to unlock.</summary>
    Locked = 2,

    /// <summary>
    /// The user is newly authenticated but the account has not yet fully registered.
    /// The user must complete registration.
    /// </summary>
    Registering = 3
}
