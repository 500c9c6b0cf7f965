/*
 * Checks that the processing queue keeps an item whose processing threw, and tries that item
 * again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Splat;
using Xunit;

// A failed pass is reported to the static telemetry provider that TelemetryTests sets.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fendemex.Mobile.Squad.Core.Tests
{
    public class BackgroundSafeProcessingQueueTests
    {
        /// <summary>
        /// Hands back the given task unchanged, so the queue's work runs without a background
        /// wrapper.
        /// </summary>
        private class ForegroundTask : IBackgroundTask
        {
            public Task RunAsync(Task task) => task;
        }

        [Fact]
        public void AnItemIsTriedAgainAfterAPassThatThrew()
        {
            // Registered in Splat before the queue is built, so the queue resolves this
            // IBackgroundTask.
            Locator.CurrentMutable.RegisterConstant<IBackgroundTask>(new ForegroundTask());
            var attempts = 0;
            // On the first call the processor throws directly rather than returning a faulted
            // task; from the second call on it returns true. Interlocked counts the calls across
            // threads.
            var queue = new BackgroundSafeProcessingQueue<string>(
                item => Interlocked.Increment(ref attempts) == 1 ? throw new InvalidOperationException("first pass fails") : Task.FromResult(true),
                TimeSpan.FromMilliseconds(10));

            queue.Add("feedback");

            // Passes as soon as a second attempt is seen, or fails after five seconds.
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref attempts) == 2, TimeSpan.FromSeconds(5)), "The item was not tried again after the pass that threw");
        }
    }
}
