namespace Zendavia.Shared.Exceptions;

/// <summary>
/// An exception thrown when the user has errors with permissions.
/// </summary>
public class SolrelioPermissionsException : Exception
{
    /// <summary>
    /// Carries only a message; no error code is attached.
    /// </summary>
    public SolrelioPermissionsException(string message) : base(message)
    {
    }
}
