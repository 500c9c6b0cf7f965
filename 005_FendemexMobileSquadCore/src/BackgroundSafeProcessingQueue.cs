/*
 * Retries processing of distinct items in the background until the process function reports
 * success for each. Adding an item to an empty set schedules a delayed run. Each run copies the
 * set under its lock, processes the copy in order, removes items that returned true, and schedules
 * another run if any remain.
 */
using Fendemex.Mobile.Squad.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Core
{
    public class BackgroundSafeProcessingQueue<TItem> where TItem : class
    {
        private readonly HashSet<TItem> queue;
        private readonly Func<TItem, Task<bool>> processFunc;
        private readonly TimeSpan checkInterval;
        private CancellationTokenSource cts;

        public BackgroundSafeProcessingQueue(Func<TItem, Task<bool>> processFunc, TimeSpan checkInterval)
        {
            if (processFunc == null) throw new ArgumentNullException(nameof(processFunc));
            // Only negative intervals are rejected; zero passes.
            if (checkInterval < TimeSpan.Zero) throw new ArgumentException("Check interval must be greater than zero.");
            this.queue = new HashSet<TItem>();
            this.processFunc = processFunc;
            this.checkInterval = checkInterval;
        }

        public void Add(TItem item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            lock (this.queue)
            {
                // A run is scheduled only when the set goes from empty to one item; later
                // additions wait for that pending run.
                if (this.queue.Add(item) && this.queue.Count == 1) // Only new items are added, first item initiates processing.
                    ScheduleNextProcessing();
            }
        }

        public void ForceProcessing()
        {
            // A cancelled delay still runs the continuation, which has no token, so processing
            // starts straight away; nothing happens before the first schedule.
            this.cts?.Cancel();
        }

        private async Task ProcessItemsInQueue()
        {
            TItem[] items = null;
            lock (this.queue)
            {
                items = this.queue.ToArray();
            }

            List<TItem> completedItems = new List<TItem>();
            try
            {
                foreach (var item in items)
                {
                    // An item returning false stays for the next run; a throw stops the rest of
                    // this copy.
                    if (await this.processFunc(item))
                        completedItems.Add(item);
                }
            }
            finally
            {
                lock (this.queue)
                {
                    // Removal sits in finally so finished items are dropped even when a later item
                    // throws.
                    this.queue.RemoveWhere(x => completedItems.Contains(x));
                    if (this.queue.Count > 0) // New items could be added while the queue was being processed.
                        ScheduleNextProcessing();
                }
            }
        }

        private void ScheduleNextProcessing()
        {
            this.cts = new CancellationTokenSource();
            var delayTask = Task
                .Delay(this.checkInterval, this.cts.Token)
                .ContinueWith(_ => this.ProcessItemsInQueue().WithErrorReporting(), TaskScheduler.Default);

            _ = Task
                .Run(() => delayTask.AsBackgroundTask())
                .ConfigureAwait(false);
        }
    }
}
