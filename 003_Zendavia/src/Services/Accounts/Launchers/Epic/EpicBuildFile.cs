namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>A file in an Epic build manifest.</summary>
public sealed record EpicBuildFile(long Size, string Sha1);
