// Stands in for Microsoft.Web.WebView2.Core as the Windows App SDK's WinUI WebView2 exposes it (the
// WinRT projection: TypedEventHandler events, IAsyncOperation results, IRandomAccessStream
// bodies). The served Microsoft.Web.WebView2 package only has the .NET Framework/WPF flavour of these
// types (EventHandler events, Task results, Stream bodies), which the app's handlers don't fit.
// There is no browser engine here: the core keeps its settings, filters and scripts, and a
// navigation to a filtered address is handed to WebResourceRequested handlers, so an app-side proxy
// answers it.
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Microsoft.Web.WebView2.Core
{
	public enum CoreWebView2WebResourceContext
	{
		All = 0, Document = 1, Stylesheet = 2, Image = 3, Media = 4, Font = 5, Script = 6, XmlHttpRequest = 7,
		Fetch = 8, TextTrack = 9, EventSource = 10, Websocket = 11, Manifest = 12, SignedExchange = 13, Ping = 14,
		CspViolationReport = 15, Other = 16,
	}

	public sealed class CoreWebView2EnvironmentOptions
	{
		public string AdditionalBrowserArguments { get; set; }
		public string Language { get; set; }
	}

	public sealed class CoreWebView2Environment
	{
		internal CoreWebView2Environment(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
		{
			BrowserExecutableFolder = browserExecutableFolder; UserDataFolder = userDataFolder; Options = options;
		}

		public string BrowserExecutableFolder { get; }
		public string UserDataFolder { get; }
		internal CoreWebView2EnvironmentOptions Options { get; }
		public string BrowserVersionString => string.Empty;

		public static IAsyncOperation<CoreWebView2Environment> CreateWithOptionsAsync(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
			=> new TaskAsyncOperation<CoreWebView2Environment>(Task.FromResult(new CoreWebView2Environment(browserExecutableFolder, userDataFolder, options)));

		public static IAsyncOperation<CoreWebView2Environment> CreateAsync()
			=> CreateWithOptionsAsync(null, null, new CoreWebView2EnvironmentOptions());

		public CoreWebView2WebResourceResponse CreateWebResourceResponse(IRandomAccessStream content, int statusCode, string reasonPhrase, string headers)
			=> new(content, statusCode, reasonPhrase, headers);

		public CoreWebView2WebResourceRequest CreateWebResourceRequest(string uri, string method, IRandomAccessStream postData, string headers)
			=> new(uri, method, postData, headers);
	}

	public sealed class CoreWebView2Settings
	{
		public string UserAgent { get; set; } = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36 Edg/120.0.0.0";
		public bool AreDevToolsEnabled { get; set; } = true;
		public bool AreDefaultContextMenusEnabled { get; set; } = true;
		public bool IsScriptEnabled { get; set; } = true;
		public bool IsWebMessageEnabled { get; set; } = true;
		public bool IsStatusBarEnabled { get; set; } = true;
		public bool IsZoomControlEnabled { get; set; } = true;
		public bool AreBrowserAcceleratorKeysEnabled { get; set; } = true;
	}

	public sealed class CoreWebView2HttpRequestHeaders : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly List<KeyValuePair<string, string>> _headers = new();
		internal CoreWebView2HttpRequestHeaders(string raw)
		{
			foreach (var line in (raw ?? string.Empty).Split("\r\n", StringSplitOptions.RemoveEmptyEntries))
			{
				var i = line.IndexOf(':');
				if (i > 0) _headers.Add(new(line[..i].Trim(), line[(i + 1)..].Trim()));
			}
		}
		public string GetHeader(string name) => _headers.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
		public bool Contains(string name) => _headers.Any(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
		public void SetHeader(string name, string value) { RemoveHeader(name); _headers.Add(new(name, value)); }
		public void RemoveHeader(string name) => _headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _headers.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class CoreWebView2WebResourceRequest
	{
		internal CoreWebView2WebResourceRequest(string uri, string method, IRandomAccessStream content, string headers)
		{
			Uri = uri; Method = method; Content = content; Headers = new CoreWebView2HttpRequestHeaders(headers);
		}
		public string Uri { get; set; }
		public string Method { get; set; }
		public IRandomAccessStream Content { get; set; }
		public CoreWebView2HttpRequestHeaders Headers { get; }
	}

	public sealed class CoreWebView2WebResourceResponse
	{
		internal CoreWebView2WebResourceResponse(IRandomAccessStream content, int statusCode, string reasonPhrase, string headers)
		{
			Content = content; StatusCode = statusCode; ReasonPhrase = reasonPhrase; Headers = headers;
		}
		public IRandomAccessStream Content { get; set; }
		public int StatusCode { get; set; }
		public string ReasonPhrase { get; set; }
		public string Headers { get; }
	}

	public sealed class CoreWebView2Deferral
	{
		private readonly TaskCompletionSource _completed = new(TaskCreationOptions.RunContinuationsAsynchronously);
		internal Task Completed => _completed.Task;
		public void Complete() => _completed.TrySetResult();
	}

	public sealed class CoreWebView2WebResourceRequestedEventArgs
	{
		private CoreWebView2Deferral _deferral;
		internal CoreWebView2WebResourceRequestedEventArgs(CoreWebView2WebResourceRequest request, CoreWebView2WebResourceContext context)
		{
			Request = request; ResourceContext = context;
		}
		public CoreWebView2WebResourceRequest Request { get; }
		public CoreWebView2WebResourceContext ResourceContext { get; }
		public CoreWebView2WebResourceResponse Response { get; set; }
		public CoreWebView2Deferral GetDeferral() => _deferral ??= new CoreWebView2Deferral();
		internal Task WhenDone => _deferral?.Completed ?? Task.CompletedTask;
	}

	public sealed class CoreWebView2InitializedEventArgs
	{
		public CoreWebView2InitializedEventArgs(Exception exception) { Exception = exception; }
		public Exception Exception { get; }
	}

	public sealed class CoreWebView2WebMessageReceivedEventArgs
	{
		public string Source { get; }
		public string WebMessageAsJson { get; }
		public string TryGetWebMessageAsString() => System.Text.Json.JsonSerializer.Deserialize<string>(WebMessageAsJson);
	}

	public sealed class CoreWebView2NavigationStartingEventArgs
	{
		internal CoreWebView2NavigationStartingEventArgs(string uri, ulong navigationId) { Uri = uri; NavigationId = navigationId; }
		public string Uri { get; }
		public ulong NavigationId { get; }
		public bool Cancel { get; set; }
	}

	public sealed class CoreWebView2NavigationCompletedEventArgs
	{
		internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess, int httpStatusCode, ulong navigationId)
		{
			IsSuccess = isSuccess; HttpStatusCode = httpStatusCode; NavigationId = navigationId;
		}
		public bool IsSuccess { get; }
		public int HttpStatusCode { get; }
		public ulong NavigationId { get; }
	}

	public sealed class CoreWebView2
	{
		private readonly List<(string Pattern, CoreWebView2WebResourceContext Context)> _filters = new();
		private readonly List<string> _scripts = new();
		private readonly List<string> _history = new();
		private int _historyIndex = -1;
		private ulong _navigationId;

		internal CoreWebView2(CoreWebView2Environment environment) { Environment = environment; }

		public CoreWebView2Environment Environment { get; }
		public CoreWebView2Settings Settings { get; } = new();
		public string Source => _historyIndex >= 0 ? _history[_historyIndex] : "about:blank";
		public string DocumentTitle { get; private set; } = string.Empty;
		public bool CanGoBack => _historyIndex > 0;
		public bool CanGoForward => _historyIndex >= 0 && _historyIndex < _history.Count - 1;
		/// <summary>The last response a navigation received.</summary>
		public CoreWebView2WebResourceResponse LastResponse { get; private set; }

		public event TypedEventHandler<CoreWebView2, CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
		public event TypedEventHandler<CoreWebView2, CoreWebView2NavigationStartingEventArgs> NavigationStarting;
		public event TypedEventHandler<CoreWebView2, CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

		public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext) => _filters.Add((uri, resourceContext));
		public void RemoveWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext) => _filters.Remove((uri, resourceContext));

		public IAsyncOperation<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
		{
			_scripts.Add(javaScript);
			return new TaskAsyncOperation<string>(Task.FromResult(_scripts.Count.ToString()));
		}

		/// <summary>No script engine here: scripts evaluate to JSON null.</summary>
		public IAsyncOperation<string> ExecuteScriptAsync(string javaScript) => new TaskAsyncOperation<string>(Task.FromResult("null"));

		public void PostWebMessageAsJson(string webMessageAsJson) { }
		public void PostWebMessageAsString(string webMessageAsString) { }

		public void Navigate(string uri) => _ = NavigateAsync(uri, addToHistory: true);

		public void NavigateToString(string htmlContent)
		{
			var id = ++_navigationId;
			NavigationStarting?.Invoke(this, new CoreWebView2NavigationStartingEventArgs("about:blank", id));
			NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(true, 200, id));
		}

		public void Reload() { if (_historyIndex >= 0) _ = NavigateAsync(_history[_historyIndex], addToHistory: false); }
		public void GoBack() { if (CanGoBack) _ = NavigateAsync(_history[--_historyIndex], addToHistory: false); }
		public void GoForward() { if (CanGoForward) _ = NavigateAsync(_history[++_historyIndex], addToHistory: false); }
		public void Stop() { }

		/// <summary>
		/// Raises NavigationStarting; when a filter matches the address, hands the document request
		/// to WebResourceRequested and waits for its deferral; then raises NavigationCompleted.
		/// </summary>
		public async Task NavigateAsync(string uri, bool addToHistory)
		{
			var id = ++_navigationId;
			var starting = new CoreWebView2NavigationStartingEventArgs(uri, id);
			NavigationStarting?.Invoke(this, starting);
			if (starting.Cancel) return;
			if (addToHistory)
			{
				if (_historyIndex < _history.Count - 1) _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
				_history.Add(uri);
				_historyIndex = _history.Count - 1;
			}
			var status = 0;
			if (Matches(uri, CoreWebView2WebResourceContext.Document))
			{
				var args = new CoreWebView2WebResourceRequestedEventArgs(
					new CoreWebView2WebResourceRequest(uri, "GET", null, $"User-Agent: {Settings.UserAgent}"), CoreWebView2WebResourceContext.Document);
				WebResourceRequested?.Invoke(this, args);
				await args.WhenDone;
				LastResponse = args.Response;
				status = args.Response?.StatusCode ?? 0;
			}
			NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(status is >= 200 and < 400, status, id));
		}

		private bool Matches(string uri, CoreWebView2WebResourceContext context)
			=> _filters.Any(f => (f.Context == context || f.Context == CoreWebView2WebResourceContext.All) && WildcardMatch(uri, f.Pattern));

		private static bool WildcardMatch(string text, string pattern)
			=> System.Text.RegularExpressions.Regex.IsMatch(text, "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$",
				System.Text.RegularExpressions.RegexOptions.IgnoreCase);
	}
}
