/*
 * Declares named timers that run a callback once or repeatedly and can be stopped by name; each
 * callback receives an ITimerState.
 */
using System;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ITimerService
    {
        void StartTimedAction(string timerName, TimeSpan timeSpan, Action<ITimerState> timerCallback);
        void StartRecurringTimedAction(string timerName, TimeSpan timeSpan, Action<ITimerState> timerCallback);
        bool StopTimedAction(string timerName);
    }

    /// <summary>
    /// Exposes how many times the timer has elapsed, plus settable cancel and enabled flags.
    /// </summary>
    public interface ITimerState
    {
        int ElapsedCount { get; }
        
        bool CancelTimerCallback { get; set; }

        bool Enabled { get; set; }
    }
}
