/*
 * One interface accepts error text; the other raises ErrorReported events.
 */
using System;

namespace FenmeVia.Core.Interfaces
{
    public interface IErrorReporter
    {
        void ReportError(string error);
    }


    public interface IErrorSource
    {
        event EventHandler<ErrorEventArgs> ErrorReported;
    }

}
