/*
 * Describes one page-load request: its page number, how its results are inserted, a fresh Guid Id,
 * and the cancellation source it owns. Disposing releases that source once; afterwards
 * Cancellation and Cancel throw ObjectDisposedException.
 */
#nullable enable

using System;
using System.Threading;

namespace Zendavia.Utilities.Virtualization
{
	public sealed class PageLoadRequest : IDisposable
	{
		// ReSharper disable once InconsistentNaming
		public Guid Id { get; } = Guid.NewGuid();

		public PageLoadRequest(int pageNumber, DataInsertionStrategy dataInsertionStrategy, CancellationTokenSource cancellation)
		{
			PageNumber = pageNumber;
			DataInsertionStrategy = dataInsertionStrategy;
			this._cancellation = cancellation;
		}

		public int PageNumber { get; }

		public DataInsertionStrategy DataInsertionStrategy { get; }

		public CancellationTokenSource Cancellation => _cancellation ?? throw new ObjectDisposedException(nameof(PageLoadRequest));

		public void Cancel()
		{
			this.Cancellation.Cancel();
		}

		public void Dispose()
		{
			this.Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing; any exception from disposing the
			// source is swallowed, and the field is cleared either way.
			if (!this._isDisposed && disposing)
			{
				this._isDisposed = true;

				try
				{
					this._cancellation!.Dispose();
				}
				catch { }

				_cancellation = null;
			}
		}

		private bool _isDisposed = false;
		private CancellationTokenSource? _cancellation;
	}
}
