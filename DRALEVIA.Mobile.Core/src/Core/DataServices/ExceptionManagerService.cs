using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Core.Common;

namespace DRALEVIA.Mobile.Core.DataServices
{
    /// <summary>
    /// Routes an exception to the registered handlers, specific types first, then general ones.
    /// </summary>
    public class ExceptionManagerService : IExceptionManagerService, IErrorHandler
    {
        private readonly IList<IErrorHandler> errorHandlers;

        public ExceptionManagerService(IEnumerable<IErrorHandler> handlers)
        {
            // At least one handler is required.
            if (handlers == null || !handlers.Any())
            {
                throw new ArgumentNullException("The policy handler steps cannot be null or empty", "handlerSteps");
            }
            this.errorHandlers = handlers.ToList();
        }

        /// <summary>
        /// Gets all matching handlers for a given error type, followed by the handlers for
        /// the base Exception
        /// </summary>
        /// <param name="error">Exception raised</param>
        /// <returns>List of all handlers that match error</returns>
        public IEnumerable<IErrorHandler> GetMatchingHandlers(Exception error)
        {
            foreach (var handler in this.errorHandlers)
            {
                Type errorType = error.GetType();
                var handlerType = handler.GetType();
                var argType = typeof(IErrorHandler<>).MakeGenericType(errorType);

                // Matches only handlers for the exact runtime type; a handler for a base type
                // other than Exception is skipped.
                if (argType.IsAssignableFrom(handlerType))
                {
                    yield return handler;
                }
            }

            // members that match the base exception type
            var baseMatch = this.errorHandlers.Where(handler => handler is IErrorHandler<Exception>).ToList();
            foreach (var baseHandler in baseMatch)
            {
                yield return baseHandler;
            }
        }

        /// <summary>
        /// Passes an exception to the matching handlers until one of them handles it
        /// </summary>
        /// <param name="error">Exception to handle</param>
        /// <returns>An indicator as to whether a handler handled the error</returns>
        public bool HandleError(Exception error)
        {
            if (error == null)
            {
                return false;
            }

            // Handlers run in order until one returns true; later ones are skipped.
            var matched = this.GetMatchingHandlers(error).ToList();

            foreach(var h in matched)
            {
                var val = h.HandleError(error);
                if (val)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
