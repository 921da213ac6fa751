/*
 * Sends queued upload jobs to the server. StartQueue clears the cancel flag, loads the queue and,
 * if any job is Queued, walks the jobs returned by GetAllQueued, which marks them Processing.
 * MetaInformation jobs send metadata only. Full jobs send metadata first to get an upload id, then
 * send the data from the response callback. Each response writes the job's next status back to the
 * repository.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RestSharp;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Models;

namespace FenmeVia.Core.UploadManager.Services
{
	public class UploadManagerService : BaseUploadManagerService, IUploadManagerService
	{		
		/// <summary>
		/// Holds the request in flight and is cleared when its callback runs. Because the loop does
		/// not wait for responses, this is the handle of the last request started.
		/// </summary>
		private RestRequestAsyncHandle _currentUploadHandle;
		/// <summary>
		/// Checked between jobs in ProcessJobs and reset by StartQueue.
		/// </summary>
		private bool _cancelled;

		public IEnumerable<MediaUploadJob> UploadJobs
		{
			// Each read calls GetAllQueued, which marks the returned jobs Processing and saves, so
			// reading this property changes state.
			get { return UploadJobRepository.GetAllQueued(); }
		}

		public bool UploadInProgress { get; set; }

		public float CurJobProgress { get; set; }

        public void UpLoadLatestMediaMetaData()
        {
        }        

		public void UploadLatestMedia()
        {        
        }

		public void UploadMediaItem(int itemNumber)
		{
        }        

		public void UploadMediaAsset()
        {
        }

		public int SizeOfJobQueue
		{
			// Counts jobs in the Queued state only.
			get { return UploadJobRepository.QueuedJobCount; }
		}

		public void StartQueue()
		{
			_cancelled = false;
            LoadQueue();
			// With nothing queued, GetAllQueued is never called.
			if (SizeOfJobQueue <= 0) return;
			ProcessJobs();
        }

		void ProcessJobs()
		{
			// Each call returns an async request handle, so the loop starts the next job without
			// waiting for a response. Jobs of any other type are skipped and stay Processing.
			foreach (var job in UploadJobs)
			{
				if (_cancelled)
					return;
				if(job.UploadJobType == UploadJobType.MetaInformation)
					UploadMediaMetaInformation(job);
				else if(job.UploadJobType == UploadJobType.Full)
					ProcessFullUploadJob(job);
			}
		}

		void ProcessFullUploadJob(MediaUploadJob mediaUploadJob)
		{
			//First upload the meta data job info if not already done
			if (string.IsNullOrEmpty(mediaUploadJob.UploadId))
			{
				Trace.Info("ProcessFullUploadJob (Upload Media Meta Information - Make Request) - Path: {0}", mediaUploadJob.MediaItem.Path);
				var request = CreateMediaInformationUploadRequest(mediaUploadJob);
				_currentUploadHandle = ServerHttpApiService.MediaMetaInformationUpload(request, responseResult =>
				{
					_currentUploadHandle = null;
					// When the server cannot be reached the job goes back to the queue for the next
					// pass; an answer without an upload id is the server refusing it.
					if (!responseResult.Success) { UploadJobRepository.UpdateJobStatus(mediaUploadJob.MediaItem.Path, UploadJobStatusType.Queued); return; }
					responseResult.Data = XmlDeserialiserHelper.MediaInformationUploadResponseDeserialise(responseResult.Content);
			        Trace.Info("ProcessFullUploadJob (Upload Media Meta Information - Response Received) Path: {0}   Server upload_id: {1}", mediaUploadJob.MediaItem.Path, responseResult.Data.Upload_Id);
					if (string.IsNullOrEmpty(responseResult.Data.Upload_Id)) { UploadJobRepository.UpdateJobStatus(mediaUploadJob.MediaItem.Path, UploadJobStatusType.MetaInformationUploadedError); return; }
					MediaItemRepository.UpdateWithServerUploadId(request.Filename, responseResult.Data.Upload_Id);
					// This sets UploadId on the same job object that GetAllQueued returned, so the
					// recursive call below takes the data branch.
					UploadJobRepository.UpdateWithServerUploadId(request.Filename, responseResult.Data.Upload_Id);
					// The job now stands at MetaInformationUploaded: its data goes next.
					ProcessFullUploadJob(mediaUploadJob);
				});
				// The data upload waits for the callback, because it needs the upload id.
				return;
			}
			//The meta information has been uploaded (the job has its upload id): do the data
			{
				Trace.Info("ProcessFullUploadJob (Upload Media Data - Make Request) - Path: {0}", mediaUploadJob.MediaItem.Path);
				var request = CreateMediaDataUploadRequest(mediaUploadJob);
				_currentUploadHandle = ServerHttpApiService.MediaDataUpload(request, responseResult =>
				{
					_currentUploadHandle = null;
					if (!responseResult.Success) { UploadJobRepository.UpdateJobStatus(mediaUploadJob.MediaItem.Path, UploadJobStatusType.Queued); return; }
					responseResult.Data = XmlDeserialiserHelper.MediaDataUploadResponseDeserialise(responseResult.Content);
			        Trace.Info("ProcessFullUploadJob (Upload Media Data - Response Received) - Path: {0}   Result Success: {1}", mediaUploadJob.MediaItem.Path, responseResult.Data.Success);
					// Only "YES" counts as success, in any case (so "yes" passes). DataUploaded
					// removes the job through JobDone. Any other answer stores DataUploadedError,
					// which stays stored but is not counted as queued.
					if (responseResult.Data != null && responseResult.Data.Success.Equals("YES", StringComparison.InvariantCultureIgnoreCase))
						{
							UploadJobRepository.UpdateJobStatus(mediaUploadJob.MediaItem.Path, UploadJobStatusType.DataUploaded);
						}
						else
						{
							UploadJobRepository.UpdateJobStatus(mediaUploadJob.MediaItem.Path, UploadJobStatusType.DataUploadedError);
						}
				});
			}
		}

		void UploadMediaMetaInformation(MediaUploadJob mediaUploadJob)
		{
			var request = CreateMediaInformationUploadRequest(mediaUploadJob);
			_currentUploadHandle = ServerHttpApiService.MediaMetaInformationUpload(request, response =>
			{
				_currentUploadHandle = null;
				// On failure the job stays Processing until the next Load puts it back in the
				// queue. On success, the MetaInformationUploaded status ends this job type and
				// removes it.
				if (!response.Success) return;
				MediaItemRepository.UpdateWithServerUploadId(request.Filename, response.Data.Upload_Id);
				UploadJobRepository.UpdateWithServerUploadId(request.Filename, response.Data.Upload_Id);
			});
		}
	}
}
