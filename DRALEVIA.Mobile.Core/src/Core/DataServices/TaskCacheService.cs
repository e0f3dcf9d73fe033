using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace DRALEVIA.Mobile.Core.DataServices
{
    /// <summary>
    /// Shares one running task per key, so concurrent callers await the same call instead of
    /// repeating it.
    /// </summary>
    public class TaskCacheService : ITaskCacheService
    {
        public TaskCacheService()
        {
            TaskDictionary = new ConcurrentDictionary<string, Task>();

            DefaultTokenSource = new CancellationTokenSource();
            CancellationToken token = DefaultTokenSource.Token;
            // The registered callback does nothing.
            token.Register(() => { });
        }

        /// <summary>
        /// Gets or Sets the ConcurrentDictionary where the tasks are stored by key.
        /// </summary>
        private ConcurrentDictionary<string, Task> TaskDictionary { get; set; }

        /// <summary>
        /// Default source for the CancellationToken for the entire instance of this cache.
        /// </summary>
        public CancellationTokenSource DefaultTokenSource { get; private set; }

        /// <summary>
        /// Replaces the default source with one linked to the given source.
        /// </summary>
        /// <param name="source">The source to link with the current default source.</param>
        public void UpdateTokenSource(CancellationTokenSource source)
        {
            // The new source is cancelled when either the previous default or the given source is
            // cancelled.
            DefaultTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DefaultTokenSource.Token, source.Token);
        }

        public async Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, bool forceRefresh = false)
        {
            return await ExecuteOrGetFromCache(key, actionHandler, forceRefresh, DefaultTokenSource.Token);
        }

        public async Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, CancellationToken cancellationToken)
        {
            return await ExecuteOrGetFromCache<T>(key, actionHandler, false, cancellationToken);
        }

        public async Task<T> ExecuteOrGetFromCache<T>(string key, Func<Task<T>> actionHandler, bool forceRefresh, CancellationToken cancellationToken)
        {
            if (cancellationToken.CanBeCanceled)
            {
                cancellationToken.ThrowIfCancellationRequested();
            }

            // The check and the assignment are separate steps, so two callers racing on a new key
            // may both start a task and the later one stays stored.
            if (!TaskDictionary.TryGetValue(key, out Task cached) || cached.IsFaulted || cached.IsCanceled || forceRefresh)
            {
                // A faulted or cancelled task is replaced by a new run on the next call for the
                // key.
                TaskDictionary[key] = Task.Run(actionHandler, cancellationToken);
            }

            return await this.Get<T>(key, cancellationToken);
        }

        /// <summary>
        /// Gets the result of the cached task for the key.
        /// </summary>
        public async Task<T> Get<T>(string key)
        {
            return await this.Get<T>(key, DefaultTokenSource.Token);
        }

        /// <summary>
        /// Gets the result of the cached task for the key.
        /// </summary>
        public async Task<T> Get<T>(string key, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            if (!TaskDictionary.ContainsKey(key))
            {
                throw new Exception("Requested key doesn't exist in TaskCache.");
            }

            // If the stored task has a different result type, the default value of T is returned
            // instead of throwing.
            if (TaskDictionary[key] is Task<T> tm)
            {
                return await tm;
            }

            return await Task.FromResult(default(T));
        }

        public bool ContainsTask(string key)
        {
            return TaskDictionary.ContainsKey(key);
        }
    }
}
