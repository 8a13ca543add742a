namespace Zendavia.Shared.Dtos.Front;

/// <summary>
/// Front "handle" = how the user can be reached (email/phone/etc).
/// Use source="email" for email addresses.
/// </summary>
public sealed record FrontHandle(string Handle, string Source = "email");
