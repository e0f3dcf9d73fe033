/*
 * Declares a cache of tasks keyed by string. ExecuteOrGetFromCache takes a handler that produces
 * the task for a key, Get reads by key and ContainsTask checks for a key, and a default
 * CancellationTokenSource is exposed that UpdateTokenSource replaces.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ITaskCacheService
    {
        CancellationTokenSource DefaultTokenSource { get; }
        void UpdateTokenSource(CancellationTokenSource source);
        /// <summary>
        /// forceRefresh defaults to false; the overloads that take a token let callers pass their
        /// own cancellation.
        /// </summary>
        Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, bool forceRefresh = false);
        Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, CancellationToken cancellationToken);
        Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, bool forceRefresh, CancellationToken cancellationToken);
        Task<T> Get<T>(string key);
        Task<T> Get<T>(string key, CancellationToken cancellationToken);
        bool ContainsTask(string key);
    }
}
