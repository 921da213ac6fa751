/*
 * Raises ErrorReported on the main thread through the MvvmCross dispatcher, so subscribers can
 * handle errors reported from any thread.
 */
using System;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.Core.ApplicationObjects
{
    public class ErrorApplicationObject : IErrorReporter, IErrorSource
    {
        public event EventHandler<ErrorEventArgs> ErrorReported;

        public void ReportError(string error)
        {
            var handler = ErrorReported;

            if (handler == null)
            {
                return;
            }

            Mvx.Resolve<IMvxMainThreadDispatcher>()
                .RequestMainThreadAction(() =>
                    {
                        // The handler is read again inside the action because subscribers can
                        // change between the request and the moment the dispatcher runs it.
                        var h = ErrorReported;
                        if (h != null)
                        {
                            h(this, new ErrorEventArgs(error));
                        }
                    }

                );
        }
    }
}
