/*
 * Fetches a page of Reframe renders and carries out moderation actions on them through the admin
 * API client. DecideAsync and SetHoldAsync wrap each outcome in an AdminReframeActionResult. That
 * result holds null on success, or on failure an error message that ErrorOfAsync builds from the
 * response.
 */
using System.Text.Json;
using Zendavia.ApiClients;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Enums;
using Refit;

namespace Zendavia.Services.Admins;

/// <summary>
/// The Reframe moderation surface.
/// </summary>
public class AdminReframeService : IAdminReframeService
{
    private readonly IAdminApiClient _adminApiClient;

    public AdminReframeService(IAdminApiClient adminApiClient)
    {
        _adminApiClient = adminApiClient;
    }

    public async Task<PaginationDto<AdminReframeRenderDto>?> GetRendersAsync(ReframeQueueQuery query)
    {
        var response = await _adminApiClient.GetReframeRenders(query);

        return response.IsSuccessful ? response.Content : null;
    }

    public async Task<AdminReframeActionResult> DecideAsync(long renderId, ReframeVerdict verdict, string? note)
    {
        var request = new ReframeDecisionRequest { Note = note };

        // Each verdict maps to one endpoint; any other enum value throws before a request is made.
        var response = verdict switch
        {
            ReframeVerdict.Approved => await _adminApiClient.ApproveReframeRender(renderId, request),
            ReframeVerdict.Rejected => await _adminApiClient.RejectReframeRender(renderId, request),
            ReframeVerdict.Pulled => await _adminApiClient.PullReframeRender(renderId, request),
            _ => throw new ArgumentOutOfRangeException(nameof(verdict), verdict, null),
        };

        return new AdminReframeActionResult(response.IsSuccessful ? null : await ErrorOfAsync(response));
    }

    public async Task<AdminReframeActionResult> SetHoldAsync(long sourceId, string? hold, string? reason)
    {
        // A null hold clears the source's hold instead of setting one, and the reason is then not
        // sent.
        var response = hold is null
            ? await _adminApiClient.ClearReframeHold(sourceId)
            : await _adminApiClient.SetReframeHold(sourceId, new ReframeHoldRequest { Hold = hold, Reason = reason });

        return new AdminReframeActionResult(response.IsSuccessful ? null : await ErrorOfAsync(response));
    }

    private static async Task<string?> ErrorOfAsync(IApiResponse response)
    {
        try
        {
            // The error body is read as SolrelioErrorDto; its detail text is preferred, and the
            // error code as text is used when the detail is null.
            if (response.Error is ApiException api
                && await api.GetContentAsAsync<SolrelioErrorDto>() is { } error)
            {
                return error.ErrorDetail ?? error.ErrorCode.ToString();
            }
        }
        catch (JsonException)
        {
            // unparseable body - fall through and report the status alone
        }

        // When no error body is parsed, a status such as 404 gives "The request failed with status
        // 404."; with no status, the exception message or a generic text is used.
        return response.StatusCode is { } status
            ? $"The request failed with status {(int)status}."
            : response.Error?.Message ?? "The request failed.";
    }
}
