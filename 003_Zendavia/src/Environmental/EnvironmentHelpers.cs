/*
 * Exposes the deployment environment name and an exact, case-sensitive check for Development.
 */
namespace Zendavia.Environmental;

public static class EnvironmentHelpers
{
    public static string Current => BuildConstants.DeploymentEnvironment;

    public static bool IsDevelopment => string.Equals(Current, "Development", StringComparison.Ordinal);
}
