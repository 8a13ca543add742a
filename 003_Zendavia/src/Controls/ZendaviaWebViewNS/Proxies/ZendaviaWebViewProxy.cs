/*
 * Routes the web view's requests for the API and web-app origins through a named HttpClient and
 * hands the results back as WebView2 responses. StartIntercepting registers the URL filters and
 * the event handler. Each matching request is rebuilt as an HttpRequestMessage and sent, and its
 * buffered reply is converted into a WebView2 response. Any exception becomes a 502 reply.
 * StopIntercepting detaches the handler.
 */
using System.Net.Http;
using Zendavia.Environmental;
using Microsoft.Web.WebView2.Core;
using Microsoft.Extensions.Logging;

namespace Zendavia.Controls.ZendaviaWebViewNS.Proxies;

public sealed class ZendaviaWebViewProxy
{
    public const string HttpClientName = "WebViewProxy";

    private const string _badGatewayMessage = "WebView proxy request failed.";

    /// <summary>
    /// Each origin is paired with every context below, giving six filters.
    /// </summary>
    private static readonly string[] _origins =
    [
        BuildConstants.ApiBaseUrl,
        BuildConstants.WebAppRootUrl,
    ];

    private static readonly CoreWebView2WebResourceContext[] _contexts =
    [
        CoreWebView2WebResourceContext.Document,
        CoreWebView2WebResourceContext.Fetch,
        CoreWebView2WebResourceContext.XmlHttpRequest,
    ];

    /// <summary>
    /// Host is left for HttpClient to derive from the request URI.
    /// </summary>
    private static readonly HashSet<string> _excludedRequestHeaders =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Cookie",
            "Host",
        };

    /// <summary>
    /// Dropped because the body is fully buffered and Content-Length is rewritten from its real
    /// size.
    /// </summary>
    private static readonly HashSet<string> _excludedResponseHeaders =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Content-Length",
            "Transfer-Encoding",
            "Connection",
        };

    private readonly IHttpClientFactory _clientFactory;
    private readonly ILogger _logger;

    public ZendaviaWebViewProxy(IHttpClientFactory clientFactory, ILoggerFactory loggerFactory)
    {
        _clientFactory = clientFactory;
        _logger = loggerFactory.CreateLogger<ZendaviaWebViewProxy>();
    }

    public void StartIntercepting(CoreWebView2 coreView)
    {
        foreach (var origin in _origins)
        {
            foreach (var context in _contexts)
            {
                // Trimming the trailing slash keeps a single slash before the wildcard.
                coreView.AddWebResourceRequestedFilter(origin.TrimEnd('/') + "/*", context);
            }
        }

        coreView.WebResourceRequested += OnWebResourceRequested;
    }

    public void StopIntercepting(CoreWebView2 coreView)
    {
        if (coreView != null)
        {
            coreView.WebResourceRequested -= OnWebResourceRequested;
        }
    }

    /// <summary>
    /// An async void event handler; exceptions inside the try are caught and answered with a 502.
    /// </summary>
    private async void OnWebResourceRequested(CoreWebView2 coreView, CoreWebView2WebResourceRequestedEventArgs args)
    {
        if (_clientFactory == null)
        {
            return;
        }

        // The deferral lets WebView2 wait for the async reply. Completing it in finally releases
        // the request on success and on failure alike.
        var deferral = args.GetDeferral();

        try
        {
            using var client = _clientFactory.CreateClient(HttpClientName);
            using var request = BuildHttpRequest(args.Request);
            // The call returns once the headers are read, but BuildWebResourceResponse then reads
            // the whole body into memory.
            using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
            args.Response = await BuildWebResourceResponse(coreView.Environment, response);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to proxy request to {Uri}", args.Request.Uri);

            // Any failure while building, sending or converting yields a plain-text 502 rather
            // than leaving the request without a response.
            args.Response = coreView.Environment.CreateWebResourceResponse(
                new MemoryStream(System.Text.Encoding.UTF8.GetBytes(_badGatewayMessage)).AsRandomAccessStream(),
                502,
                "Bad Gateway",
                "Content-Type: text/plain");
        }
        finally
        {
            deferral.Complete();
        }
    }

    private static HttpRequestMessage BuildHttpRequest(CoreWebView2WebResourceRequest original)
    {
        var request = new HttpRequestMessage(new HttpMethod(original.Method), original.Uri);

        if (original.Content != null)
        {
            request.Content = new StreamContent(original.Content.AsStreamForRead());
        }

        foreach (var header in original.Headers)
        {
            if (_excludedRequestHeaders.Contains(header.Key))
            {
                continue;
            }

            // Headers the request collection rejects, such as content headers, go onto the body;
            // if there is no body they are dropped.
            if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
            {
                request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
        }

        return request;
    }

    private static async Task<CoreWebView2WebResourceResponse> BuildWebResourceResponse(CoreWebView2Environment environment, HttpResponseMessage original)
    {
        var bytes = await original.Content.ReadAsByteArrayAsync();
        var headerBuilder = new System.Text.StringBuilder();

        AppendHeaders(headerBuilder, original.Headers);
        AppendHeaders(headerBuilder, original.Content.Headers);

        headerBuilder.Append("Content-Length: ").Append(bytes.Length).Append("\r\n");

        // A null reason phrase becomes an empty string.
        var reason = string.IsNullOrEmpty(original.ReasonPhrase) ? string.Empty : original.ReasonPhrase;

        return environment.CreateWebResourceResponse(new MemoryStream(bytes).AsRandomAccessStream(), (int)original.StatusCode, reason, headerBuilder.ToString());
    }

    private static void AppendHeaders(System.Text.StringBuilder builder, System.Net.Http.Headers.HttpHeaders headers)
    {
        foreach (var header in headers)
        {
            if (_excludedResponseHeaders.Contains(header.Key))
            {
                continue;
            }

            foreach (var value in header.Value)
            {
                // Each header value gets its own line in the CRLF-separated header block passed to
                // CreateWebResourceResponse.
                builder.Append(header.Key).Append(": ").Append(value).Append("\r\n");
            }
        }
    }
}
