/*
 * Wraps any IApiAccessor client in a ServiceManager and runs a delegate against it. The outcome
 * comes back as a ServiceResult, or as the bare result in WaitCallResultAsync. Each call helper
 * builds a fresh manager with the single-argument GetManager overload and disposes it in a using
 * block, so no manager is shared between calls. The async helpers await inside that block, which
 * keeps the manager alive until the awaited work has finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Mobile.Common
{
    public static class ApiExtensions
    {
        public static IServiceManager<TClient> GetManager<TClient>(this TClient client)
            where TClient : IApiAccessor
        {
            return new ServiceManager<TClient>(client);
        }

        /// <summary>
        /// Only these overloads pass timing values on to ServiceManager. The call helpers in this
        /// class never use them.
        /// </summary>
        public static IServiceManager<TClient> GetManager<TClient>(this TClient client, TimeSpan timeout)
            where TClient : IApiAccessor
        {
            return new ServiceManager<TClient>(client, timeout);
        }

        public static IServiceManager<TClient> GetManager<TClient>(this TClient client, TimeSpan executionTimeout, TimeSpan retryInterval)
            where TClient : IApiAccessor
        {
            return new ServiceManager<TClient>(client, executionTimeout, retryInterval);
        }

        public static ServiceResult<TResult> Call<TClient, TResult>(this TClient client, Func<TClient, TResult> clientHandler, Action<Exception> errorCallback = null)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                // Invoke runs synchronously, so the manager is disposed only after the handler and
                // any errorCallback have run.
                return manager.Invoke(clientHandler, errorCallback);
            }
        }

        /// <summary>
        /// The manager is disposed when the task completes, not as soon as the task is handed back.
        /// </summary>
        public static async Task<ServiceResult<TResult>> CallAsync<TClient, TResult>(this TClient client, Func<TClient, Task<TResult>> clientHandler, Action<Exception> errorCallback = null)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                return await manager.InvokeAsync(clientHandler, errorCallback);
            }
        }

        /// <summary>
        /// Makes a waitable call to an API and returns a ServiceResult using defaults for max attempts
        /// </summary>
        public static ServiceResult<TResult> CallWaitable<TClient, TResult>(this TClient client, Func<TClient, TResult> clientHandler)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                // The attempt count is fixed at 3 here. The async counterpart below passes no
                // count and relies on the WaitCallAsync overload that takes only the handler.
                return manager.WaitCall(clientHandler, 3);
            }
        }

        public static async Task<ServiceResult<TResult>> CallWaitableAsync<TClient, TResult>(this TClient client, Func<TClient, Task<TResult>> clientHandler)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                return await manager.WaitCallAsync(clientHandler);
            }
        }

        public static async Task<ServiceResult<TResult>> CallVolatileAsync<TClient, TResult>(this TClient client, Func<TClient, Task<TResult>> clientHandler, CancellationToken cancellationToken)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                // The token is handed to WaitCallAsync so the caller can cancel the wait;
                // otherwise this behaves the same as CallWaitableAsync.
                return await manager.WaitCallAsync(clientHandler, cancellationToken);
            }
        }

        public static async Task<TResult> WaitCallResultAsync<TClient, TResult>(this TClient client, Func<TClient, Task<TResult>> clientHandler)
            where TClient : IApiAccessor
        {
            using (var manager = client.GetManager())
            {
                // Unlike the other helpers, this returns TResult itself instead of a ServiceResult
                // wrapper.
                return await manager.WaitResultAsync(clientHandler);
            }
        }
    }
}
