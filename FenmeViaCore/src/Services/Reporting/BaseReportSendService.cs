/*
 * Uploads a report together with its evidence media, then signals the outcome through a callback.
 * SendReport(callback) marks the send as Sending and stores the callback. With no selected
 * evidence it calls the subclass's UploadReport at once. Otherwise it builds one Full job per
 * evidence item of BaseReport and starts each job's details upload; each successful details reply
 * starts that item's file upload. When a file reply succeeds and every job is DataUploaded,
 * UploadReport runs, and the subclass's reply handler invokes the callback. A failed details or
 * file reply cancels every tracked request, sets Cancelled and calls back false. State,
 * MediaUploadJobs and _callback are shared between the caller and the reply callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Mappers;
using FenmeVia.Core.Models;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.Helpers;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using FenmeVia.Core.UploadManager;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Models;
using RestSharp;

namespace FenmeVia.Core.Services.Reporting
{
    /// <summary>
    /// Subclasses supply the report through BaseReport and the final report request through
    /// UploadReport. Everything before that final request is done here.
    /// </summary>
    public abstract class BaseReportSendService
    {
        /// <summary>
        /// A fresh instance reads as idle until SendReport(callback) switches it to Sending.
        /// </summary>
        protected BaseReportSendService()
        {
            State = SendState.Finished;
        }

        /// <summary>
        /// Sets neither State nor _callback; SendReport(callback) sets both before calling this.
        /// Called on its own while State is still Cancelled from an earlier send, it builds the
        /// jobs, but ProcessJobs returns before the first one.
        /// </summary>
        public void SendReport() {
            // then send report (which sets up/enqueues upload jobs)
            InitialiseReportJob(); 
            ProcessJobs();
        }

        /// <summary>
        /// Replies already on their way still run their callbacks, but each checks State and stops
        /// before changing job status or starting the next request.
        /// </summary>
        public void CancelSendreport()
        {
            _reportJobHandler.CancelRequests();
            State = SendState.Cancelled;
        }
       
        private void InitialiseReportJob()
        {
            CreateMediaUploadJobs();
        }

        private void CreateMediaUploadJobs()
        {
            // A new list replaces any earlier jobs. Every job starts without an UploadId, so
            // ProcessFullUploadJob sends its details first. For example, three evidence items give
            // three queued Full jobs.
            MediaUploadJobs = new List<MediaUploadJob>();
            BaseReport.EvidenceMediaItems.ForEach(m =>
                                                  MediaUploadJobs.Add(new MediaUploadJob
                                                  {
                                                      UploadJobStatus = UploadJobStatusType.Queued,
                                                      MediaItem = m,
                                                      UploadJobType = UploadJobType.Full
                                                  }));
        }

        /// <summary>
        /// Only the first request of each job is started here; each later step runs in a reply
        /// callback.
        /// </summary>
        private void ProcessJobs()
        {
            foreach (var job in MediaUploadJobs)
            {
                // A failure reply that lands during the loop sets Cancelled, so no further jobs
                // are started.
                if (State == SendState.Cancelled)
                    return;

				// A MetaInformation job sends only its details from here, yet its success reply
				// still goes on to upload the file.
				if (job.UploadJobType == UploadJobType.MetaInformation)
					UploadMediaMetaInformation(job);
				else if (job.UploadJobType == UploadJobType.Full)
				    ProcessFullUploadJob(job);
            }
        }

        /// <summary>
        /// Returns true when every job is DataUploaded; for example, 2 of 3 gives false and 3 of 3
        /// gives true. An empty list gives 0 == 0, which is true.
        /// </summary>
        public bool AllMediaItemsSent
        {
            get
            {
                var totalCount = MediaUploadJobs.Count();
                var dataUploadCount = MediaUploadJobs.Count(j => j.UploadJobStatus == UploadJobStatusType.DataUploaded);
                
                Trace.Info("Total Count:{0}", totalCount);
                Trace.Info("DataUploaded Count:{0}", dataUploadCount);

                var allSent = dataUploadCount == totalCount;

                // Clears the tracked media requests, so the handler then holds only the report
                // request that UploadReport adds.
                if (allSent)
                    _reportJobHandler.ClearRequests();

                return allSent;
            }
        }

        /// <summary>
        /// Its only caller runs inside _sendLock.
        /// </summary>
        private void UploadReportIfAllItemsSent()
        {
            // Even with every file uploaded, a cancelled send does not upload the report.
            if (AllMediaItemsSent && State != SendState.Cancelled)
                UploadReport();
        }

        /// <summary>
        /// Resolved from the Mvx container on every access, not cached.
        /// </summary>
        protected IServerHttpApiService ServerHttpApiService { get { return Mvx.Resolve<IServerHttpApiService>(); } }
        protected IApplicationSettings ApplicationSettings { get { return Mvx.Resolve<IApplicationSettings>(); } }

        /// <summary>
        /// A job that already has an UploadId skips the details step and goes straight to the file
        /// upload.
        /// </summary>
        private void ProcessFullUploadJob(MediaUploadJob mediaUploadJob)
        {
            if (string.IsNullOrEmpty(mediaUploadJob.UploadId))
                UploadMediaMetaInformation(mediaUploadJob);
            else
                UploadMediaFile(mediaUploadJob);
        }

        private void UploadMediaMetaInformation(MediaUploadJob mediaUploadJob)
        {
            var request = CreateMediaInformationUploadRequest(mediaUploadJob);

            // If deserialising throws, the exception is swallowed and Success keeps its transport
            // value.
            var handle = ServerHttpApiService.MediaMetaInformationUpload(request, response =>
            {
                try
                {
                    response.Data = XmlDeserialiserHelper.MediaInformationUploadResponseDeserialise(response.Content);
                    // The &= means a "YES" body cannot turn a failed transport result into
                    // success; both must hold.
                    response.Success &= response.Data.Success == "YES";
                }
                catch (Exception)
                {
                }
                catch
                {
                }

                Trace.Info("Media metadata finished, result: {0}", response.Success ? "Success" : "Failure");

                // The check comes before any status change, so a cancelled send leaves this job's
                // status as it was.
                if (State == SendState.Cancelled)
                {
                    Trace.Info("Cancelled so not sending media");
                    return;
                }

                if (response.Success)
                {
                    Trace.Info("UploadMediaMetaInformation UploadId:{0}",
                                            response.Data.Upload_Id);
                    mediaUploadJob.UploadJobStatus = UploadJobStatusType.MetaInformationUploaded;
                    // The stored Upload_Id is what GetMediaItemIds later joins into the report's
                    // evidence field.
                    mediaUploadJob.UploadId = response.Data.Upload_Id;
                    UploadMediaFile(mediaUploadJob);
                }
                else
                {
                    // Any details failure ends the whole report through the callback with false;
                    // the other jobs are cancelled, so their replies stop before the callback.
                    mediaUploadJob.UploadJobStatus = UploadJobStatusType.MetaInformationUploadedError;
                    // abandon report and inform user
                    CancelSendreport();
                    if (_callback != null) _callback(false);
                }
            });
            // Registered so that CancelSendreport can cancel it and AllMediaItemsSent can clear
            // it.
            _reportJobHandler.AddRequest(handle);
        }

        private void UploadMediaFile(MediaUploadJob mediaUploadJob)
        {       
            //Try block to catch any exceptions when removing EXIF. Any exceptions caught means RRM will not
            //be able to get the exif information from the media information.
            try
            {
                //Don't clear out location from imported media item AND IT'S NOT SUPPORTED SO WILL THROW AN EXCEPTION
                if (!mediaUploadJob.MediaItem.IsImportedMedia)
                    Mvx.Resolve<IExifExtractor>().ClearExif(mediaUploadJob.MediaItem.Path);
            }
            catch (Exception e)
            {
                Trace.Error("Exception caught clearing EXIF! {0}", e.ToString());
            }
            catch { }
            var request = CreateMediaDataUploadRequest(mediaUploadJob);
            // This reply handler follows the same deserialise, cancel-check and success pattern as
            // the details upload.
            var handle = ServerHttpApiService.MediaDataUpload(request, response =>
            {
                try
                {
                    response.Data = XmlDeserialiserHelper.MediaDataUploadResponseDeserialise(response.Content);
                    response.Success &= response.Data.Success == "YES";
                }
                catch (Exception)
                {
                }
                catch
                {
                }

                Trace.Info("Media upload finished, result: {0}", response.Success ? "Success" : "Failure");

                if (State == SendState.Cancelled)
                {
                    Trace.Info("Cancelled so not sending report");
                    return;
                }

                if (response.Success)
                {
                    Trace.Info(
                        "ProcessFullUploadJob (Upload Media Data - Response Received) - Path: {0}   Result Success: {1}",
                        mediaUploadJob.MediaItem.Path, response.Data.Success);
                    // A reply whose Success is not "YES" in this comparison only marks the job
                    // DataUploadedError; it neither cancels nor calls back.
                    if (response.Data.Success.Equals("YES", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Status is set before the check so this job counts towards the total;
                        // both under one lock, so of two replies at once only the last sends.
                        lock (_sendLock)
                        {
                            mediaUploadJob.UploadJobStatus = UploadJobStatusType.DataUploaded;
                            UploadReportIfAllItemsSent();
                        }
                    }
                    else
                        mediaUploadJob.UploadJobStatus = UploadJobStatusType.DataUploadedError;
                }
                else
                {
                    // A file upload failure ends the whole send, just as a details failure does.
                    mediaUploadJob.UploadJobStatus = UploadJobStatusType.DataUploadedError;
                    // abandon report and inform user
                    CancelSendreport();
                    if (_callback != null) _callback(false);
                }
            });
            _reportJobHandler.AddRequest(handle);
        }

        /// <summary>
        /// Maps the job using the device UniqueId and UserId from settings;
        /// BaseUploadManagerService uses the same mapping.
        /// </summary>
        public MediaMetaInformationUploadRequest CreateMediaInformationUploadRequest(MediaUploadJob mediaUploadJob)
        {
            var map = new MapMediaUploadJobToMediaMetaInformationUploadRequest();
            return map.Map(mediaUploadJob, ApplicationSettings.UniqueId, ApplicationSettings.UserId);
        }

        public MediaDataUploadRequest CreateMediaDataUploadRequest(MediaUploadJob mediaUploadJob)
        {
            return MapMediaUploadJobToMediaDataUploadRequest.Map(mediaUploadJob, ApplicationSettings.UniqueId, ApplicationSettings.UserId);
        }

        /// <summary>
        /// Joins the jobs' UploadIds with commas in job order; for example, 12 and 14 give "12,14".
        /// A null or empty job list gives an empty string, which is what the no-evidence path of
        /// SendReport(callback) produces.
        /// </summary>
        public string GetMediaItemIds
        {
            get
            {
                var uploadIds = MediaUploadJobs == null ? null : MediaUploadJobs.Select(x => x.UploadId);
                if (uploadIds == null || !uploadIds.Any())
                    return string.Empty;
                var ids = string.Join(",", uploadIds);
                Trace.Info("Evidence Ids :{0}", ids);
                return ids;
            }
        }

        protected enum SendState
        {
            Finished,
            Sending,
            Cancelled
        }
        /// <summary>
        /// Read in reply callbacks without taking a lock; only the report check runs under
        /// _sendLock.
        /// </summary>
        protected SendState State { get; set; }

        public List<MediaUploadJob> MediaUploadJobs { get; set; }
        /// <summary>
        /// Set for each send; subclasses null it after calling it, so it fires at most once per
        /// report reply.
        /// </summary>
        protected Action<bool> _callback;
        private readonly object _sendLock = new object();

        /// <summary>
        /// The order matters: State and _callback are set before any request can reply, and jobs
        /// are cleared so that a report without evidence carries no ids. The evidence count comes
        /// from IMediaSelectedItemsRepository, while the jobs are built from
        /// BaseReport.EvidenceMediaItems.
        /// </summary>
        public void SendReport(Action<bool> callback)
        {
            State = SendState.Sending;
            MediaUploadJobs = null;
            var numEvidenceItems = Mvx.Resolve<IMediaSelectedItemsRepository>().GetNumItems();
            _callback = callback;
            if (numEvidenceItems == 0)
            {
                //No evidence so upload the report directly and don't call callback until done
                // as it performs network check and might not send
                UploadReport();
            }
            else
            {
                SendReport();//Report Should include evidence
            }
        }

        /// <summary>
        /// Shared with subclasses, which add their report request to it and clear it when the reply
        /// arrives.
        /// </summary>
        protected readonly RestReportJobHandler _reportJobHandler = new RestReportJobHandler();

        #region Abstract methods and properties

        /// <summary>
        /// Subclasses return their own report here and ignore the setter.
        /// </summary>
        public abstract BaseReport BaseReport { get; set; }
        /// <summary>
        /// Called when there is no evidence or when every job is DataUploaded. Implementations are
        /// expected to end the send by calling _callback.
        /// </summary>
        public abstract void UploadReport();

        #endregion
    }
}
