using System.Net;
using System.Text;
using System.Text.Json;
using Refit;

namespace Zendavia.Tests.Services;

/// <summary>
/// Answers the app's Refit clients in-process: each "METHOD /path" (query left out) gets the
/// status and JSON body set for it, 404 otherwise; requests are kept for the tests to read.
/// </summary>
internal sealed class ServiceTestHttp : HttpMessageHandler
{
    private readonly Dictionary<string, (HttpStatusCode Status, string Body)> _routes = new();

    public List<(string Route, string Query, string? Body)> Requests { get; } = [];

    public ServiceTestHttp On(string route, object? body, HttpStatusCode status = HttpStatusCode.OK)
    {
        _routes[route] = (status, JsonSerializer.Serialize(body, JsonSerializerOptions.Web));
        return this;
    }

    public T Client<T>() => RestService.For<T>(
        new HttpClient(this) { BaseAddress = new Uri("http://127.0.0.1/") },
        new RefitSettings(new SystemTextJsonContentSerializer(JsonSerializerOptions.Web)));

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var route = $"{request.Method} {request.RequestUri!.AbsolutePath}";
        Requests.Add((route, request.RequestUri.Query, request.Content is null ? null : await request.Content.ReadAsStringAsync(cancellationToken)));
        return _routes.TryGetValue(route, out var answer)
            ? new HttpResponseMessage(answer.Status) { RequestMessage = request, Content = new StringContent(answer.Body, Encoding.UTF8, "application/json") }
            : new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request };
    }
}
