/*
 * Uploads one file and an optional description as multipart form parts named File and Description.
 */
using Refit;

namespace Zendavia.ApiClients;

public interface IBugReportsApiClient
{
    [Multipart]
    [Post("/bug-reports")]
    Task<IApiResponse> UploadBugReport(
        [AliasAs("File")] StreamPart file,
        [AliasAs("Description")] string? description);
}
