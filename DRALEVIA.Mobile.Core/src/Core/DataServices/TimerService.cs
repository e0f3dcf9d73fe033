/*
 * Runs named callbacks after a delay, either once or repeatedly, using one System.Timers.Timer per
 * name. The name-to-timer map is static, so every TimerService instance sees and replaces the same
 * timers. Starting a timer under a name already in use stops the old timer first. Stopping a timer
 * leaves its entry in the map.
 */
using System;
using System.Collections.Concurrent;
using Xamarin.Forms.Internals;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class TimerService : ITimerService
    {
        private static readonly ConcurrentDictionary<string, TimedAction> timerCallbackDictionary = new ConcurrentDictionary<string, TimedAction>();

        public void StartTimedAction(string timerName, TimeSpan timeSpan, Action<ITimerState> timerCallbackHandler)
        {
            // A zero or negative span starts nothing and leaves any existing timer under the name
            // running.
            if (timeSpan.TotalMilliseconds > 0)
            {
                // The timer being replaced is stopped before the new one takes its name.
                if (timerCallbackDictionary.TryGetValue(timerName, out TimedAction previous))
                {
                    previous.Stop();
                }
                // A TimedAction created without the flag fires once, because its timer does not
                // auto-reset.
                timerCallbackDictionary[timerName] = new TimedAction(timeSpan, timerCallbackHandler);
            }
        }

        public void StartRecurringTimedAction(string timerName, TimeSpan timeSpan, Action<ITimerState> timerCallbackHandler)
        {
            if (timeSpan.TotalMilliseconds > 0)
            {
                if (timerCallbackDictionary.TryGetValue(timerName, out TimedAction previous))
                {
                    previous.Stop();
                }
                // Passing true makes the timer auto-reset, so the callback runs every span until
                // the timer is stopped.
                timerCallbackDictionary[timerName] = new TimedAction(timeSpan, true, timerCallbackHandler);
            }
        }

        public bool StopTimedAction(string timerName)
        {
            // Returns false only for a name never started; a name already stopped still returns
            // true and is stopped again.
            bool result = timerCallbackDictionary.TryGetValue(timerName, out TimedAction action);
            if (result)
            {
                action.Stop();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Wraps one timer and passes itself to the callback as ITimerState, so the callback can
        /// read this timer's state.
        /// </summary>
        private class TimedAction : ITimerState
        {
            private int elapsedCount;
            private System.Timers.Timer internalTimer;
            private bool cancelTimerCallback;
            private readonly Action<ITimerState> internalTimerCallback;
            
            public TimedAction(TimeSpan timeSpan, Action<ITimerState> timerCallback) : this(timeSpan, false, timerCallback) { }

            public TimedAction(TimeSpan timeSpan, bool autoRenewTimer, Action<ITimerState> timerCallback)
            {
                internalTimerCallback = timerCallback;
                // The timer starts as soon as the action is constructed, with the span converted
                // to milliseconds as its interval.
                internalTimer = new System.Timers.Timer(timeSpan.TotalMilliseconds);
                internalTimer.AutoReset = autoRenewTimer;
                internalTimer.Elapsed += InternalTimer_Elapsed;
                internalTimer.Enabled = true;
                internalTimer.Start();
            }

            /// <summary>
            /// Timers.Timer raises Elapsed on a thread-pool thread, so the callback runs off the UI
            /// thread. The count is raised only after the callback returns, so a callback that
            /// throws is not counted.
            /// </summary>
            private void InternalTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
                if (internalTimerCallback != null)
                {
                    internalTimerCallback(this);
                }

                this.elapsedCount++;
            }

            public int ElapsedCount { get { return elapsedCount; } }

            public bool AutoRenewEnabled { get { return internalTimer.AutoReset; } }

            /// <summary>
            /// True once the callback has completed at least one run.
            /// </summary>
            public bool TimerElapsed { get { return elapsedCount > 0; } }

            public bool CancelTimerCallback
            {
                get
                {
                    return cancelTimerCallback;
                }
                set
                {
                    cancelTimerCallback = value;
                }
            }

            public bool Enabled
            {
                get
                {
                    return internalTimer.Enabled;
                }
                set
                {
                    internalTimer.Enabled = value;
                }
            }

            public void Start()
            {
                if (this.internalTimer != null)
                {
                    this.internalTimer.Start();
                }
            }

            public void Stop()
            {
                if (this.internalTimer != null)
                {
                    this.internalTimer.Stop();
                    CancelTimerCallback = true;
                    this.internalTimer.Enabled = false;
                }
            }

            /// <summary>
            /// After disposal the timer reference is null, so Start and Stop do nothing, while
            /// Enabled and AutoRenewEnabled would throw.
            /// </summary>
            public void DisposeTimer()
            {
                if (this.internalTimer != null)
                {
                    CancelTimerCallback = true;
                    this.internalTimer.Enabled = false;
                    this.internalTimer.Dispose();
                    this.internalTimer = null;
                }
            }
        } 
    }
}
