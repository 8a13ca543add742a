/*
 * Defines four environment names as string constants: Local, Development, Demo and Production.
 */
namespace Zendavia.Environmental;

public static class AppEnvironment
{
    public const string Local = "Local";
    public const string Development = "Development";
    public const string Demo = "Demo";
    public const string Production = "Production";
}
