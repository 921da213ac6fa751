/*
 * Sends a ReportFile: builds metadata and data upload requests from each MediaUploadJob and starts
 * the send, whose outcome reaches the callback as a bool.
 */
using System;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.UploadManager.Models;

namespace FenmeVia.Core.Services.Reporting
{
    public interface IReportFileSendService
    {
        // Send metadata about report files to server
        ReportFile ReportFile { get; set; }

        /// <summary>
        /// Read-only flag for whether every media item of the report has been sent.
        /// </summary>
        bool AllMediaItemsSent{ get; }
        
        MediaMetaInformationUploadRequest CreateMediaInformationUploadRequest(MediaUploadJob mediaUploadJob);
        MediaDataUploadRequest CreateMediaDataUploadRequest(MediaUploadJob mediaUploadJob);

        void SendReport(Action<bool> callback);
        void CancelSendreport();
    }
}
