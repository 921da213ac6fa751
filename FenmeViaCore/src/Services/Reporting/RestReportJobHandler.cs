/*
 * Tracks in-flight RestSharp request handles so they can be aborted together. Every access to the
 * list happens under one lock, so handles can be added, removed or cancelled from different
 * threads.
 */
using System;
using System.Collections.Generic;

using Cirrious.CrossCore.Platform;

using RestSharp;

namespace FenmeVia.Core.Services.Reporting
{
    public class RestReportJobHandler
    {
        private readonly object _lock = new object();
        private readonly List<RestRequestAsyncHandle> _requests = new List<RestRequestAsyncHandle>();

        public void AddRequest(RestRequestAsyncHandle handle)
        {
            lock (_lock)
            {
                _requests.Add(handle);
            }
        }

        public void RemoveRequest(RestRequestAsyncHandle handle)
        {
            lock (_lock)
            {
                _requests.Remove(handle);
            }
        }

        public void CancelRequests()
        {
            lock (_lock)
            {
                try
                {
                    // An exception from any Abort ends the loop at that handle and is only traced.
                    // The list is still cleared afterwards.
                    foreach (var r in _requests)
                    {
						r.Abort ();
                    }
                }
                catch (Exception e)
                {
                    MvxTrace.Trace ("Exception {0} caught aborting request", e);
                }
                catch
                {
                    MvxTrace.Trace ("Exception caught aborting request");
                }
                _requests.Clear();
            }
        }

        /// <summary>
        /// Forgets all handles without aborting them.
        /// </summary>
        public void ClearRequests()
        {
            lock (_lock)
            {
                _requests.Clear();
            }
        }
    }
}
