using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Zendavia.Utilities;

/// <summary>
/// Provides utility methods and exception types for debugging scenarios, including throwing debug-only exceptions with
/// contextual information.
/// </summary>
/// <remarks>
/// Use the DebugUtilities class to incorporate debugging helpers that are only active in debug builds.
/// The contained exception type helpers are all prefixed with`Debug` such as `DebugThrowingMethod` to improve the
/// visibility and intent within calling code.
/// </remarks>
public static class DebugUtilities
{
    public class DebugException : Exception
    {
        public DebugException() { }

        /// <summary>
        /// innerException is optional, so a message alone is enough.
        /// </summary>
        public DebugException(string message, Exception? innerException = null)
            : base(message, innerException) { }
    }

    /// <summary>
    /// Throws a debug-only exception to be handled during development. Should never be called in production code.
    /// </summary>
    /// <param name="message">The message that will be displayed to the developer</param>
    /// <param name="innerException"></param>
    /// <param name="memberName"></param>
    /// <param name="sourceFilePath"></param>
    /// <param name="sourceLineNumber"></param>
    /// <exception cref="DebugException">Always thrown in debug builds.</exception>
    [Conditional("DEBUG")]
    public static void Throw(string?    message          = null,
                             Exception? innerException   = null,
                             [CallerMemberName] string memberName = "",
                             [CallerFilePath] string sourceFilePath = "",
                             [CallerLineNumber] int sourceLineNumber = 0)
    {
        // Calls to Throw, together with their argument expressions, are removed from builds where
        // DEBUG is not defined. A null message gives the default Exception message.
        throw new DebugException(message!, innerException);
    }
}
