/*
 * Reports handled exceptions and breadcrumbs, each with an optional metadata dictionary that
 * defaults to null.
 */
namespace Zendavia.Logging;

public interface IExceptionReporter
{
    void ReportHandledException(Exception exception, Dictionary<string, object> metadata = null);

    void LeaveBreadcrumb(string message, Dictionary<string, string> metadata = null);
}
