/*
 * Declares error handlers that return a bool from HandleError, plus a generic form typed to one
 * exception class.
 */
using System;

namespace DRALEVIA.Mobile.Core.Common
{
    public interface IErrorHandler
    {
        bool HandleError(Exception error);
    }

    public interface IErrorHandler<TException> : IErrorHandler where TException : Exception
    {
        bool HandleError(TException error);
    }
}
