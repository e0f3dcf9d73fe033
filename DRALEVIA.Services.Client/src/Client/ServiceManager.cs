using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// Wraps a client instance so its calls return a ServiceResult instead of throwing, with
    /// optional retry; disposing it disposes the shared timeout token source.
    /// </summary>
    public class ServiceManager<TClient>:IServiceManager<TClient>,IDisposable
    {
        public const int MaxDefaultServiceRetries = 5;

        #region Constructor

        private ServiceManager()
        {
        }

        /// <summary>
        /// Defaults to a 15 second overall timeout and, through the next constructor, a 1 second
        /// pause between retries.
        /// </summary>
        public ServiceManager(TClient client) : this(client, TimeSpan.FromSeconds(15))
        {
        }

        public ServiceManager(TClient client, TimeSpan timeout) : this(client, timeout, TimeSpan.FromSeconds(1))
        {

        }

        public ServiceManager(TClient client,TimeSpan timeout,TimeSpan retryInterval):this()
        {
            this.Client = client;
            // This is the value MaximumRetryAttempts reports, but the retry methods never read it;
            // they use their maxRetries argument, which defaults to MaxDefaultServiceRetries.
            MaximumRetryAttempts = 10;
            RetryWaitInterval = retryInterval;
            // The timeout clock starts here, not per call, so every WaitCallAsync on this instance
            // shares one deadline; once it passes, later calls return before making any attempt.
            TokenSource = new CancellationTokenSource(timeout);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Cancellation token source with timeout
        /// </summary>
        public CancellationTokenSource TokenSource { get; private set; }

        /// <summary>
        /// Gets the client instance
        /// </summary>
        public TClient Client { get; private set; }

        /// <summary>
        /// Gets/sets retry attempts wait interval
        /// </summary>
        public TimeSpan RetryWaitInterval { get; set; }

        /// <summary>
        /// Gets the maximum retry attempts (default: 10 times)
        /// </summary>
        public int MaximumRetryAttempts { get; private set; }

        #endregion

        /// <summary>
        /// Invokes a client service handler and handles exceptions
        /// </summary>
        /// <typeparam name="TResult">Return type on which the handler is invoked</typeparam>
        /// <param name="handler">Service client handler to call</param>
        /// <param name="errorCalback">Error event callback if supplied</param>
        /// <returns>ServiceResult</returns>
        public ServiceResult<TResult> Invoke<TResult>(Func<TClient,TResult> handler,Action<Exception> errorCalback=null)
        {
            var result = new ServiceResult<TResult>();
            try
            {
                if (Client == null)
                {
                    throw new InvalidOperationException("The client instance has not been initialized");
                }
                // A null handler throws here and is captured like any other failure rather than
                // propagating.
                result.Response = handler.Invoke(Client);
                
            }
            catch (Exception ex)
            {
                // The callback runs inside the catch, so an exception thrown by the callback
                // escapes to the caller and the result is not returned.
                if (errorCalback != null)
                    errorCalback.Invoke(ex);
                result.Exception = ex;
            }
            return result;
        }

        /// <summary>
        /// Invokes an asynchronous client service handler and gracefully handles exceptions
        /// </summary>
        /// <typeparam name="TResult">Result type</typeparam>
        /// <param name="handler">Task handler</param>
        /// <param name="errorCalback">Error event callback</param>
        /// <returns>Service result</returns>
        public async Task<ServiceResult<TResult>> InvokeAsync<TResult>(Func<TClient, Task<TResult>> handler, Action<Exception> errorCalback = null)
        {
            var result = new ServiceResult<TResult>();
            try
            {
                if (Client == null)
                {
                    throw new InvalidOperationException("The client instance cannot be null");
                }
                // Exceptions from the awaited task are captured the same way as in Invoke.
                result.Response = await handler.Invoke(Client);
                
            }
            catch (Exception ex)
            {
                if (errorCalback != null)
                    errorCalback.Invoke(ex);
                result.Exception = ex;
            }
            return result;
        }

        /// <summary>
        /// Invokes the client Handler asynchronously and awaited by the calling code
        /// </summary>
        /// <param name="callHandler">Handler for the Async call</param>
        /// <typeparam name="TResult">Type of the result that the service handler is expected to return</typeparam>
        /// <returns>Result of type TResult</returns>
        public async Task<TResult> WaitResultAsync<TResult>(Func<TClient, Task<TResult>> callHandler)
        {
            var result = await WaitCallAsync(callHandler);
            // Both a failed call and a successful null response come back as default(TResult), so
            // callers cannot tell them apart.
            if (result == null || result.IsEmpty)
            {
                return await Task.FromResult(default(TResult));
            }

            return await Task.FromResult(result.Response);
        }
        /// <summary>
        /// Invokes the client Handler asynchronously and awaited by the calling code
        /// </summary>
        /// <param name="executionHandler">Handler for the Service Client call</param>
        /// <typeparam name="TResult">Type of the result that the service handler is expected to return</typeparam>
        /// <returns>Service Result  containing the specified result type</returns>
        public async Task<ServiceResult<TResult>> WaitCallAsync<TResult>(Func<TClient, Task<TResult>> executionHandler)
        {
            // Uses the instance-wide token, so the 15 second default deadline covers every call
            // made through this manager, not just this one.
            return await WaitCallAsync(executionHandler, TokenSource.Token, MaxDefaultServiceRetries);
        }
        /// <summary>
        /// Invokes async call with retry capability
        /// </summary>
        /// <typeparam name="TResult">Expected Result and the Return type</typeparam>
        /// <param name="clientHandler">The client handler</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <param name="maxRetries">Maximum retry attempts (Default 5)</param>
        /// <returns>The service call result</returns>
        public async Task<ServiceResult<TResult>> WaitCallAsync<TResult>(
            Func<TClient, Task<TResult>> clientHandler, 
            CancellationToken cancellationToken, 
            int maxRetries = MaxDefaultServiceRetries)
        {
            var retryAttempts = 0;
            var result = new ServiceResult<TResult>();
            var errorList = Enumerable.Empty<Exception>().ToList();
            do
            {
                // The token is only checked between attempts; it is never passed to the handler or
                // to Task.Delay, so a running attempt or pause is not cut short. With maxRetries
                // 5, up to 6 attempts run: the first plus 5 retries.
                if (cancellationToken.IsCancellationRequested || retryAttempts > maxRetries)
                {
                    break;
                }
                if (retryAttempts > 0)
                {
                    // No pause before the first attempt; each later attempt waits
                    // RetryWaitInterval first.
                    await Task.Delay(RetryWaitInterval);
                }

                result = await InvokeAsync(clientHandler);
                // Only a failed call, an exception with no response, is retried; a successful null
                // response ends the loop.
                if (result.IsFailed)
                {
                    //Store exceptions
                    if (result.HasError)
                    {
                        errorList.Add(result.Exception);
                    }
                    retryAttempts++;
                }
            } while (result.IsFailed);

            // Counts failed attempts: for example, fail, fail, succeed gives 2; exhausting 5
            // retries gives 6.
            result.RetryCount = retryAttempts;
            //Consolidate all exceptions
            if (errorList.Any())
            {
                // The last failure is already in errorList and is also result.Exception, so it
                // appears twice in the aggregate.
                result.ConsolidateErrors(errorList);
            }

            return result;
        }

        /// <summary>
        /// Invokes sync call with retry capability runs synchronously
        /// </summary>
        /// <typeparam name="TResult">Expected Result and the Return type</typeparam>
        /// <param name="clientHandler">The client handler</param>
        /// <param name="maxRetries">Maximum retry attempts (Default 5)</param>
        /// <returns>The service call result</returns>
        public ServiceResult<TResult> WaitCall<TResult>(
            Func<TClient, TResult> clientHandler,
            int maxRetries = MaxDefaultServiceRetries)
        {
            var retryAttempts = 0;
            var result = new ServiceResult<TResult>();
            var errorList = Enumerable.Empty<Exception>().ToList();
            do
            {
                // There is no timeout check here; only maxRetries limits this loop, and
                // Thread.Sleep blocks the calling thread during each pause.
                if (retryAttempts > maxRetries)
                {
                    break;
                }
                if (retryAttempts > 0)
                {
                    Thread.Sleep(RetryWaitInterval);
                }

                result = Invoke(clientHandler);
                if (result.IsFailed)
                {
                    //Store exceptions
                    if (result.HasError)
                    {
                        errorList.Add(result.Exception);
                    }
                    retryAttempts++;
                }
            } while (result.IsFailed);

            result.RetryCount = retryAttempts;
            //Consolidate all thrown exceptions
            if (errorList.Any())
            {
                result.ConsolidateErrors(errorList);
            }

            return result;
        }

        #region Disposable Implemenation
        
        /// <summary>
        /// Internal invoke for dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only managed resources are released; there is no finalizer, so this runs only
                // through Dispose().
                if (disposing)
                {
                    // dispose any disposable objects
                    if (TokenSource != null)
                        TokenSource.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Disposes the ServiceManager
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        private bool disposedValue = false;

    }

}
