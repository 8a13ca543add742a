/*
 * A sample incremental data source that fabricates pages of TestItem after a random delay. It
 * allows five concurrent page requests and supplies gray placeholders with Guid ids. Each loaded
 * page calls IncrementTotalItemsAvailable with the page size, so the reported total grows with
 * every page fetched.
 */
#nullable enable

namespace Zendavia.Utilities.Virtualization
{
	public class TestSource : IncrementalDataSource<TestItem>
	{

		public TestSource(
			Microsoft.Maui.Dispatching.IDispatcher dispatcher,
			Zendavia.Utilities.Observables.IObservableKeyedList<TestItem>? itemsList = null,
			Microsoft.Extensions.Logging.ILogger<TestSource>? logger = null)
			: base(GetOptions(dispatcher, itemsList, logger)) { }

		protected override async Task<IEnumerable<TestItem>> LoadPageAsync(int pageNumber, CancellationToken cancellationToken)
		{
			// Random.Next excludes its upper bound, so the delay is 500 to 2499 ms; a cancellation
			// during the wait throws, and no page is returned.
			await Task.Delay(Rnd.Next(500, 2500), cancellationToken);

			var returnValue = new List<TestItem>(this.PageSize);

			for (int i = 0; i < this.PageSize; i++)
			{
				returnValue.Add(new TestItem());
			}

			IncrementTotalItemsAvailable(this.PageSize);

			return returnValue;
		}

		public static Random Rnd { get; } = new Random();

		private static IncrementalDataSourceOptions<TestItem> GetOptions(
			Microsoft.Maui.Dispatching.IDispatcher dispatcher,
			Zendavia.Utilities.Observables.IObservableKeyedList<TestItem>? itemsList = null,
			Microsoft.Extensions.Logging.ILogger<TestSource>? logger = null)
		{
			return new IncrementalDataSourceOptions<TestItem>(dispatcher)
			{
				ActiveRequestLimit = 5,
				ItemsList = itemsList,
				Logger = logger,
				PlaceholderFactory = TestItem.GetPlaceholder
			};
		}
	}

	public class TestItem : ISupportsPlaceholders
	{
		public TestItem()
		{
			this.IsPlaceholder = false;
			int nextId = ++_numCreated;
			this.Id = nextId.ToString();
			// Real items get ids from a shared counter ("1", "2", …) and a random 24-bit color
			// written as six hex digits, so 255 becomes #0000FF.
			this.Color = String.Format("#{0:X6}", Virtualization.TestSource.Rnd.Next(0x1000000));
		}

		private TestItem(bool isPlaceholder, string id, string color)
		{
			this.IsPlaceholder = isPlaceholder;
			this.Id = id;
			this.Color = color;
		}

		/// <summary>
		/// The index is ignored; every placeholder gets a new Guid id and the same color.
		/// </summary>
		public static TestItem GetPlaceholder(int index)
		{
			return new TestItem(true, Guid.NewGuid().ToString(), "#333333");
		}

		#region ISupportsPlaceholders

		public bool IsPlaceholder { get; }

		#endregion

		private static int _numCreated = 0;

		public string Id { get; }

		public string Color { get; }
	}
}
