namespace Zendavia.Environmental;

public sealed record BuildConfiguration(bool IsDebug)
{
    public static BuildConfiguration Current { get; } = new(
        #if !DEBUG
        false
        #else
        true
        #endif
    );
}
