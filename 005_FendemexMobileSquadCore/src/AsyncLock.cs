/*
 * Provides an awaitable lock that lets one caller at a time through, built on a SemaphoreSlim with
 * a count of one. LockAsync yields a disposable whose Dispose releases the semaphore, so a using
 * block marks the held span. The same cached releaser is handed out on every call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Core
{
    public sealed class AsyncLock
    {
        private sealed class Releaser : IDisposable
        {
            private readonly AsyncLock asyncLock;

            internal Releaser(AsyncLock asyncLock)
            {
                this.asyncLock = asyncLock;
            }

            public void Dispose()
            {
                asyncLock.semaphore.Release();
            }
        }

        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private readonly Task<IDisposable> releaser;

        public AsyncLock()
        {
            this.releaser = Task.FromResult((IDisposable)new Releaser(this));
        }

        public Task<IDisposable> LockAsync()
        {
            var wait = this.semaphore.WaitAsync();
            // When the semaphore is free at once, the cached completed task is returned and no
            // continuation is allocated.
            return wait.IsCompleted ?
                this.releaser :
                wait.ContinueWith(
                    (_, state) => (IDisposable)state,
                    this.releaser.Result,
                    CancellationToken.None,
                    TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default);
        }
    }
}
