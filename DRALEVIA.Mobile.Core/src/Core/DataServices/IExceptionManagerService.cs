/*
 * Declares an error handler that can also list the handlers that match a given exception.
 */
using System;
using System.Collections.Generic;
using DRALEVIA.Mobile.Core.Common;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IExceptionManagerService: IErrorHandler
    {
        IEnumerable<IErrorHandler> GetMatchingHandlers(Exception error);
    }
}
