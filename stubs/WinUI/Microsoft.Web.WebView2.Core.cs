// Stands in for Microsoft.Web.WebView2.Core as the Windows App SDK's WinUI WebView2 exposes it (the
// WinRT projection: TypedEventHandler events, IAsyncOperation results, IRandomAccessStream
// bodies). The served Microsoft.Web.WebView2 package only has the .NET Framework/WPF flavour of these
// types (EventHandler events, Task results, Stream bodies), which the app's handlers don't fit.
// There is no browser engine here: the core keeps its settings and the scripts it is given, and
// nothing in the app navigates it, so it raises none of its events.
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Microsoft.Web.WebView2.Core
{
	public enum CoreWebView2WebResourceContext { Document = 1, XmlHttpRequest = 7, Fetch = 8 }

	public sealed class CoreWebView2EnvironmentOptions { }

	public sealed class CoreWebView2Environment
	{
		internal CoreWebView2Environment() { }

		public static IAsyncOperation<CoreWebView2Environment> CreateWithOptionsAsync(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
			=> new TaskAsyncOperation<CoreWebView2Environment>(Task.FromResult(new CoreWebView2Environment()));

		public CoreWebView2WebResourceResponse CreateWebResourceResponse(IRandomAccessStream content, int statusCode, string reasonPhrase, string headers)
			=> new(content, statusCode, reasonPhrase, headers);
	}

	public sealed class CoreWebView2Settings
	{
		public string UserAgent { get; set; } = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36 Edg/120.0.0.0";
	}

	public sealed class CoreWebView2HttpRequestHeaders : IEnumerable<KeyValuePair<string, string>>
	{
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => Enumerable.Empty<KeyValuePair<string, string>>().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class CoreWebView2WebResourceRequest
	{
		public string Uri { get; set; }
		public string Method { get; set; }
		public IRandomAccessStream Content { get; set; }
		public CoreWebView2HttpRequestHeaders Headers { get; }
	}

	public sealed class CoreWebView2WebResourceResponse
	{
		internal CoreWebView2WebResourceResponse(IRandomAccessStream content, int statusCode, string reasonPhrase, string headers) { }
	}

	public sealed class CoreWebView2Deferral
	{
		public void Complete() { }
	}

	public sealed class CoreWebView2WebResourceRequestedEventArgs
	{
		private CoreWebView2Deferral _deferral;
		public CoreWebView2WebResourceRequest Request { get; }
		public CoreWebView2WebResourceResponse Response { get; set; }
		public CoreWebView2Deferral GetDeferral() => _deferral ??= new CoreWebView2Deferral();
	}

	public sealed class CoreWebView2InitializedEventArgs { }

	public sealed class CoreWebView2WebMessageReceivedEventArgs
	{
		public string WebMessageAsJson { get; }
	}

	public sealed class CoreWebView2
	{
		private readonly List<string> _scripts = new();

		internal CoreWebView2(CoreWebView2Environment environment) { Environment = environment; }

		public CoreWebView2Environment Environment { get; }
		public CoreWebView2Settings Settings { get; } = new();

		public event TypedEventHandler<CoreWebView2, CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested { add { } remove { } }

		public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext) { }

		public IAsyncOperation<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
		{
			_scripts.Add(javaScript);
			return new TaskAsyncOperation<string>(Task.FromResult(_scripts.Count.ToString()));
		}
	}
}
