using System;
using System.Collections.Generic;
using System.Linq;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// A wrapper object that encapsulates the service Response and the Exception thrown during the execution
    /// </summary>
    public class ServiceResult
    {
        #region Constructor

        /// <summary>
        /// Initializes a storage to get the Service Client response and any errors encountered
        /// </summary>
        public ServiceResult()
        {
            RetryCount = 0;
            // Uses local time, so Elapsed can shift across a daylight-saving change.
            StartTime = DateTime.Now;
        }

        protected ServiceResult(Exception exception) : this()
        {
            Exception = exception;
        }

        protected ServiceResult(object response, Exception exception = null) : this(exception)
        {
            Response = response;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Generic untyped service client response
        /// </summary>
        public object Response
        {
            // Only settable here, so derived types write it through SetResponse, which also stamps
            // CompletedTime and resets RetryCount.
            get; private set;
        }

        /// <summary>
        /// Returns true if the service handler returned without any responses
        /// </summary>
        public bool IsEmpty => Response == null;

        /// <summary>
        /// Indicates whether the service call had an error and returned no response
        /// </summary>
        public bool IsFailed=>HasError && IsEmpty;


        /// <summary>
        /// Returns true if the response is empty or whether the service call resulted in an error.
        /// </summary>
        public bool IsEmptyOrHasError => IsEmpty || HasError;

        /// <summary>
        /// Gets/Sets the number of retries 
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// Time when the execution started
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Time when the call returned a response.
        /// </summary>
        public DateTime? CompletedTime { get; set; }

        /// <summary>
        /// Elapsed time before response from start
        /// </summary>
        public TimeSpan Elapsed => CompletedTime.GetValueOrDefault(DateTime.Now).Subtract(StartTime);

        /// <summary>
        /// Gets whether this instance contains a valid exception
        /// </summary>
        public bool HasError => Exception != null;

        /// <summary>
        /// Exceptions thrown from an execution call
        /// </summary>
        public Exception Exception { get; set; }
        #endregion

        /// <summary>
        /// Sets the service response for this instance
        /// </summary>
        /// <param name="response">Response object</param>
        /// <param name="retryCount">Number of retry attempts (Default: 0)</param>
        public void SetResponse(object response,int retryCount=0)
        {
            Response = response;
            // Overwrites any earlier count; ServiceManager sets RetryCount after the response for
            // this reason.
            RetryCount = retryCount;
            CompletedTime = DateTime.Now;
        }


        /// <summary>
        /// Merges the current Exception with the given ones into one flattened AggregateException;
        /// with no exceptions at all, Exception is left unchanged.
        /// </summary>
        public void ConsolidateErrors(IEnumerable<Exception> exceptions)
        {
            var compositeExceptions = new List<Exception>();
            
            if (Exception != null)
            {
                compositeExceptions.Add(Exception);
            }

            if (exceptions != null && exceptions.Any())
            {
                compositeExceptions.AddRange(exceptions);
            }

            if (compositeExceptions.Any())
            {
                Exception = new AggregateException(compositeExceptions).Flatten();
            }
        }
    }

    /// <summary>
    /// A wrapper object that encapsulates the service Response and the Exception thrown during the execution
    /// </summary>
    public class ServiceResult<TResult> : ServiceResult
    {
        public ServiceResult()
        {
            // Stamps CompletedTime at construction even though no call has run, so Elapsed on a
            // fresh result is near zero rather than growing.
            Response =default(TResult);
        }
        public ServiceResult(TResult result, Exception exception=null) : base(result, exception)
        {

        }

        public ServiceResult(Exception exception):base(exception)
        {

        }

        public new TResult Response
        {
            get
            {
                // A null or mismatched stored value reads back as default(TResult), so for value
                // types a failed call reports 0 or false here while the untyped base Response is
                // still boxed default.
                if (base.Response is TResult result)
                    return result;
                return default(TResult);
            }
            // Goes through SetResponse, so each assignment resets RetryCount to 0 and restamps
            // CompletedTime.
            set => SetResponse(value);
        }
    }
}
