// Stand-in for Android's main looper: one thread that runs posted work in order, with a
// synchronization context so awaits started on it come back to it, as on the UI thread.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Stubs.Android
{
    public sealed class Looper
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;
        private int pending;

        public Looper(string name)
        {
            thread = new Thread(Loop) { Name = name, IsBackground = true };
            thread.Start();
        }

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        public bool IsQuit => queue.IsAddingCompleted;

        /// <summary>Queues work; work posted after Quit is dropped, as on a dead process.</summary>
        public void Post(Action action)
        {
            Interlocked.Increment(ref pending);
            try
            {
                queue.Add(action);
            }
            catch (InvalidOperationException)
            {
                Interlocked.Decrement(ref pending);
            }
        }

        /// <summary>Runs the action on this thread and waits for it; its exception is rethrown here.</summary>
        public void Invoke(Action action)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }

            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                {
                    throw new TimeoutException("The main thread did not answer (ANR)");
                }
            }

            if (error != null)
            {
                throw new AggregateException("Failed on the main thread", error);
            }
        }

        /// <summary>Waits until no work is queued or running, work posted meanwhile included.</summary>
        public void WaitIdle()
        {
            do
            {
                Invoke(() => { });
            }
            while (Volatile.Read(ref pending) > 0 && !IsQuit);
        }

        public void Quit()
        {
            queue.CompleteAdding();
            if (!IsCurrentThread)
            {
                thread.Join(TimeSpan.FromSeconds(10));
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext(this));
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Phone.Crash(e);
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }
        }

        private sealed class LooperContext : SynchronizationContext
        {
            private readonly Looper looper;

            public LooperContext(Looper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => looper.Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
