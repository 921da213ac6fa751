/*
 * Has the same members as IReportFileSendService but works on a ReportPolice.
 */
using System;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.UploadManager.Models;

namespace FenmeVia.Core.Services.Reporting
{
    public interface IReportPoliceSendService
    {
        // Send metadata about report files to server
        ReportPolice ReportPolice { get; set; }

        /// <summary>
        /// Read-only flag for whether every media item of the police report has been sent.
        /// </summary>
        bool AllMediaItemsSent { get; }

        MediaMetaInformationUploadRequest CreateMediaInformationUploadRequest(MediaUploadJob mediaUploadJob);
        MediaDataUploadRequest CreateMediaDataUploadRequest(MediaUploadJob mediaUploadJob);
        
        void SendReport(Action<bool> callback);
        void CancelSendreport();
    }
}
