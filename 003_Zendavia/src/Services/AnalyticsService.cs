/*
 * Navigation messages arriving through the messenger are mapped to event DTOs and queued on an
 * unbounded channel, and a background loop started in the constructor reads that channel and posts
 * events to the analytics API in batches. SendEventBatch sends a flush marker through the same
 * channel and waits for it, so it returns only after every event queued before it has been
 * handled. Dispose unregisters from the messenger, completes the channel and cancels the loop. The
 * loop's finally block then drains what is left, sends a last batch and calls Dispose again, which
 * returns early because of _disposed.
 */
using System.Threading.Channels;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.ApiClients;
using Zendavia.InternalMessages.Analytics.Navigation;
using Zendavia.Shared.Dtos.v2.Analytics;
using MapsterMapper;

namespace Zendavia.Services;

public class AnalyticsService : IAnalyticsService, IDisposable, IRecipient<NavigationMessage>
{
    /// <summary>
    /// A batch is sent as soon as it holds 20 events: with 45 events queued and no flush, two
    /// batches of 20 go out and 5 wait for the next flush or for shutdown.
    /// </summary>
    private const int ANALYTICS_BATCH_SIZE = 20;

    private readonly IAnalyticsApiClient _analyticsApiClient;
    private readonly IMapper _mapper;
    private readonly ILogger<IAnalyticsService> _logger;

    private readonly IMessenger _messenger;
    /// <summary>
    /// Events and flush markers share one ordered stream, so a flush can only complete after every
    /// event written before it. Being unbounded, TryWrite succeeds until the writer is completed.
    /// </summary>
    private readonly Channel<QueueMessage> _eventChannel;

    private readonly CancellationTokenSource _cts;
    private readonly Task _processingTask;
    private bool _disposed;

    public AnalyticsService(IAnalyticsApiClient analyticsApiClient, ILogger<IAnalyticsService> logger, IMapper mapper, IMessenger messenger)
    {
        _analyticsApiClient = analyticsApiClient;
        _logger = logger;
        _mapper = mapper;

        _messenger = messenger;
        _eventChannel = Channel.CreateUnbounded<QueueMessage>();

        _cts = new CancellationTokenSource();

        // RegisterAll subscribes to every IRecipient<T> this class implements, which here is
        // NavigationMessage only.
        _messenger.RegisterAll(this);

        // The loop runs on the thread pool until the channel completes or _cts is cancelled.
        _processingTask = Task.Run(ProcessQueueAsync);
    }

    public void Receive(NavigationMessage message)
    {
        // Messages carrying NavigationPageName.Untracked are dropped and never reach the server.
        if (message.PageName == Zendavia.Analytics.NavigationPageName.Untracked)
            return;
        EnqueueMessage(message);
    }

    private void EnqueueMessage<T>(T message)
    {
        try
        {
            // If mapping throws, the error is logged and the message is dropped. The TryWrite
            // result is not checked, so after Dispose completes the writer, new events go nowhere.
            var eventDto = _mapper.Map<PublishAnalyticsEventDto>(message);
            _eventChannel.Writer.TryWrite(new EventMessage(eventDto));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to map or enqueue analytics message");
        }
    }

    /// <summary>
    /// If the writer is already completed, TryWrite returns false and this returns at once without
    /// waiting. RunContinuationsAsynchronously stops the caller's continuation from running inline
    /// on the processing loop when TrySetResult fires.
    /// </summary>
    public async Task SendEventBatch()
    {
        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        if (_eventChannel.Writer.TryWrite(new FlushMessage(tcs)))
        {
            await tcs.Task;
        }
    }

    private abstract record QueueMessage;
    private record EventMessage(PublishAnalyticsEventDto EventDto) : QueueMessage;
    private record FlushMessage(TaskCompletionSource<bool> CompletionSource) : QueueMessage;

    private async Task ProcessQueueAsync()
    {
        // One list is reused for every batch. SendEventBatchInternal copies its items before
        // sending, so clearing the list afterwards does not affect the batch already sent.
        var batch = new List<PublishAnalyticsEventDto>(ANALYTICS_BATCH_SIZE);

        try
        {
            while (!_cts.IsCancellationRequested)
            {
                // Drain available messages without blocking
                while (_eventChannel.Reader.TryRead(out var msg))
                {
                    switch (msg)
                    {
                        case EventMessage { EventDto: var eventDto }:
                            batch.Add(eventDto);
                            if (batch.Count >= ANALYTICS_BATCH_SIZE)
                            {
                                await SendEventBatchInternal(batch);
                                batch.Clear();
                            }
                            break;

                        case FlushMessage(var flush):
                            // Flush pending events first, then signal completion
                            if (batch.Count > 0)
                            {
                                await SendEventBatchInternal(batch);
                                batch.Clear();
                            }
                            // The awaiter is released even when there was nothing to send.
                            flush.TrySetResult(true);
                            break;
                    }
                }

                // Wait for more messages (or cancellation)
                if (!await _eventChannel.Reader.WaitToReadAsync(_cts.Token))
                    break; // Channel completed
            }
        }
        catch (OperationCanceledException)
        {
            // Normal shutdown path: CancellationToken triggered WaitToReadAsync
            // to throw instead of returning false. Fall through to final flush.
        }
        catch (Exception ex)
        {
            // Any other exception ends the loop, but the finally block still drains the queue and
            // releases waiting flush callers.
            _logger.LogError(ex, "Fatal error in Analytics processing loop");
        }
        finally
        {
            // Take whatever is still queued so no event or flush request is left behind
            while (_eventChannel.Reader.TryRead(out var pending))
            {
                // This mirrors the main switch, so flush requests queued before shutdown still
                // complete and their earlier events are still sent.
                if (pending is EventMessage { EventDto: var pendingDto })
                {
                    batch.Add(pendingDto);
                    if (batch.Count >= ANALYTICS_BATCH_SIZE)
                    {
                        await SendEventBatchInternal(batch);
                        batch.Clear();
                    }
                }
                else if (pending is FlushMessage(var pendingFlush))
                {
                    if (batch.Count > 0)
                    {
                        await SendEventBatchInternal(batch);
                        batch.Clear();
                    }
                    pendingFlush.TrySetResult(true);
                }
            }

            // Final flush on both normal completion and cancellation
            if (batch.Count > 0)
                await SendEventBatchInternal(batch);
            // When the loop ends on its own, this releases the messenger registration and the
            // token source. After an outside Dispose call, the _disposed check makes this a no-op.
            Dispose();
        }
    }

    /// <summary>
    /// Send failures are logged and swallowed, so a failed batch is lost while the loop keeps
    /// running.
    /// </summary>
    private async Task SendEventBatchInternal(List<PublishAnalyticsEventDto> events)
    {
        try
        {
            var dto = new PublishAnalyticsEventBatchDto
            {
                Events = [.. events]
            };
            await _analyticsApiClient.SendAnalytics(dto);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to send analytics batch");
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only the managed cleanup path does anything; with disposing set to false this returns at
        // once.
        if (!disposing) return;
        if (_disposed) return;
        _disposed = true;

        _messenger.UnregisterAll(this);

        // Completing the writer makes later writes fail and lets WaitToReadAsync return false once
        // the queue is empty. Cancel makes a pending wait throw instead, and both paths lead into
        // the loop's finally block.
        _eventChannel.Writer.TryComplete();
        // Signal shutdown; ProcessQueueAsync's finally block handles the
        // final flush and calls Dispose() again, which then returns early.
        _cts.Cancel();
        _cts.Dispose();
    }
}
