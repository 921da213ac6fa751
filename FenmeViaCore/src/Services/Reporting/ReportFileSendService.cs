/*
 * Sends a report to another recipient as the final step of BaseReportSendService. BaseReport
 * exposes ReportFile. UploadReport posts a ReportToOtherRequest built from ReportFile, the
 * settings ids and the joined evidence upload ids. The reply marks the send Finished and passes
 * the result to the stored callback once.
 */
using System;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.Helpers;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;

namespace FenmeVia.Core.Services.Reporting
{
    public class ReportFileSendService : BaseReportSendService, IReportFileSendService
    {
        public ReportFile ReportFile { get; set; }

        /// <summary>
        /// The setter does nothing, so the report must be assigned through ReportFile.
        /// </summary>
        public sealed override BaseReport BaseReport
        {
            get { return ReportFile; }
            set { }
        }

        public override void UploadReport()
        {
            var handle = ServerHttpApiService.ReportToOther(CreateReportRequest(), OnCreateReportRequestCompleted);
            // Tracked so that CancelSendreport can cancel the report request as well.
            _reportJobHandler.AddRequest(handle);
        }

        public ReportToOtherRequest CreateReportRequest()
        {
            // Report_Inc_Name is always "1". Report_Evidence is the comma-joined upload ids, or
            // empty when there was no evidence.
            var request = new ReportToOtherRequest
                              {
                                  Unique_Id = ApplicationSettings.UniqueId,
                                  User_Id = ApplicationSettings.UserId,
                                  Report_Dest_Email = ReportFile.Report_Dest_Email,
                                  Report_Subject = ReportFile.Report_Subject,
                                  Report_Time = ServerHelper.ServerDate(ReportFile.TimeAndDateOfIncident),
                                  Report_Location = ReportFile.Report_Location,
                                  Report_Outline = ReportFile.Report_Outline,
                                  Report_Inc_Name = "1",
                                  Report_Inc_Sms = ReportFile.Report_Inc_Sms,
                                  Report_Evidence = GetMediaItemIds
                              };
            return request;
        }


        /// <summary>
        /// Requires Success to be exactly "YES" and Error to be null or empty.
        /// </summary>
        private bool Succeeded(ReportToOtherResponse response)
        {
            return response.Success == "YES" && String.IsNullOrEmpty(response.Error);
        }

        private void OnCreateReportRequestCompleted(ServerApiResponseResult<ReportToOtherResponse> responseResult)
        {
            // The send is marked finished and the tracked requests cleared before the reply is
            // examined, so this happens on failure too.
            State = SendState.Finished;
            _reportJobHandler.ClearRequests();

            responseResult.Data = XmlDeserialiserHelper.ReportToOtherResponseDeserialise(responseResult.Content);
            responseResult.Success &= Succeeded(responseResult.Data);
            
            Trace.Info("Report send - result: {0}", responseResult.Success);

            if (_callback != null)
            {
                _callback(responseResult.Success);
                // Nulled after use, so a second reply cannot call the caller again.
                _callback = null;
            }
        }
    }
}
