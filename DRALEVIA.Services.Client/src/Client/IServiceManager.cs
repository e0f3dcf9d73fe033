/*
 * Declares a disposable manager that runs a caller's handler against a TClient and wraps the
 * outcome in ServiceResult. It has sync and async forms, optional error callbacks, and
 * retry-limited waits.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// Calls a client and returns its results as ServiceResult, with retries.
    /// </summary>
    public interface IServiceManager<TClient> : IDisposable
    {
        ServiceResult<TResult> Invoke<TResult>(Func<TClient, TResult> handler, Action<Exception> errorCalback = null);

        Task<ServiceResult<TResult>> InvokeAsync<TResult>(Func<TClient, Task<TResult>> handler, Action<Exception> errorCalback = null);

        /// <summary>
        /// Unlike the other async calls, this one hands back the bare TResult, not a ServiceResult.
        /// </summary>
        Task<TResult> WaitResultAsync<TResult>(Func<TClient, Task<TResult>> callHandler);

        Task<ServiceResult<TResult>> WaitCallAsync<TResult>(Func<TClient, Task<TResult>> executionHandler);

        /// <summary>
        /// The default retry count must be a compile-time constant, so MaxDefaultServiceRetries is
        /// a const on the closed ServiceManager&lt;object&gt; type.
        /// </summary>
        Task<ServiceResult<TResult>> WaitCallAsync<TResult>(Func<TClient, Task<TResult>> clientHandler, CancellationToken cancellationToken, int maxRetries = ServiceManager<object>.MaxDefaultServiceRetries);

        ServiceResult<TResult> WaitCall<TResult>(Func<TClient, TResult> clientHandler, int maxRetries = ServiceManager<object>.MaxDefaultServiceRetries);
    }
}
