/*
 * Handles a bug report given as a text description.
 */
namespace Zendavia.Services;

public interface IBugReportingService
{
    public Task HandleBugReport(string description);
}
