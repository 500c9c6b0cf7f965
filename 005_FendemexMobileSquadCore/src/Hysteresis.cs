/*
 * Switches an active state to a requested one after a delay and raises DelayedChange when it does.
 * The RequestedState setter works under a lock: it cancels any pending delay, then starts a new
 * delay or, when the predicate declines one, switches at once. Returning to the active state
 * during a delay leaves nothing to change, so no event fires.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Core.Extensions;

namespace Fendemex.Mobile.Squad.Core
{
    /// <summary>
    /// Helper class that delays a state change by a specific amount of time. When another state is
    /// requested before the delay expired, the delay task is cancelled.
    /// </summary>
    public class Hysteresis<TState>
    {
        private readonly object stateLock = new object();

        private readonly TimeSpan delay;
        private readonly Func<TState, TState, bool> shouldApplyDelay;

        private TState requestedState;
        private CancellationTokenSource delayTaskTokenSource;

        public event EventHandler<TState> DelayedChange;

        public TState ActiveState { get; private set; }

        public TState RequestedState
        {
            get { return this.requestedState; }
            set
            {
                lock (this.stateLock)
                {
                    // Repeating the current request neither restarts nor cancels a running delay.
                    if (object.Equals(value, this.requestedState))
                        return;

                    this.requestedState = value;
                    this.delayTaskTokenSource?.Cancel();

                    // The predicate gets the active state, then the new one; by default every
                    // change is delayed.
                    if (this.shouldApplyDelay(this.ActiveState, value))
                    {
                        this.delayTaskTokenSource = new CancellationTokenSource();

                        _ = Task.Run(() =>
                            Task.Delay(this.delay, this.delayTaskTokenSource.Token)
                                .ContinueWith(x =>
                                    {
                                        // A cancelled delay ends as canceled, so only one that ran
                                        // its full length applies the state.
                                        if (x.IsCompleted && !x.IsFaulted && !x.IsCanceled)
                                            SetActiveState();
                                    },
                                    TaskScheduler.Default)
                                .AsBackgroundTask());
                    }
                    else
                        SetActiveState();
                }
            }
        }

        public Hysteresis(TState initialState, TimeSpan delay, Func<TState, TState, bool> shouldApplyDelay = null)
        {
            // Both states start equal, so no event fires until a different state is requested.
            this.requestedState = this.ActiveState = initialState;
            this.delay = delay;
            this.shouldApplyDelay = shouldApplyDelay ?? ((_, __) => true);
        }

        /// <summary>
        /// Runs inside the setter's lock for immediate changes and on a pool thread after a delay;
        /// handlers may run on either.
        /// </summary>
        private void SetActiveState()
        {
            if (!object.Equals(this.ActiveState, this.requestedState))
            {
                this.ActiveState = this.requestedState;
                this.DelayedChange?.Invoke(this, this.ActiveState);
            }
        }
    }
}
