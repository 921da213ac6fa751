/*
 * Sends a police report as the final step of BaseReportSendService. BaseReport exposes
 * ReportPolice. UploadReport posts a ReportToPoliceRequest combining the report text, the evidence
 * upload ids and the data-protection flags. The reply sets the send to Finished, clears tracked
 * requests and calls the stored callback once with the combined transport and body result.
 */
using System;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.Helpers;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;

namespace FenmeVia.Core.Services.Reporting
{
    public class ReportPoliceSendService : BaseReportSendService, IReportPoliceSendService
    {
        public ReportPolice ReportPolice { get; set; }

        /// <summary>
        /// The setter does nothing; the report is set through ReportPolice.
        /// </summary>
        public override BaseReport BaseReport
        {
            get { return ReportPolice; }
            set { }
        }

        public override void UploadReport()
        {
            var handle = ServerHttpApiService.ReportToPolice(CreateReportRequest(), OnCreateReportRequestCompleted);
            _reportJobHandler.AddRequest(handle);
        }

        /// <summary>
        /// Yes/no answers become "1" or "0"; for example, a true RepeatVictim sends Vulnerable "1".
        /// HateType and PoliceArea are sent as their numeric values in text. Support_Only is "1"
        /// only for the HateSupport report type. Report_Inc_Name is always "1".
        /// </summary>
        private ReportToPoliceRequest CreateReportRequest()
        {
            var request = new ReportToPoliceRequest
                              {
                                  Unique_Id = ApplicationSettings.UniqueId,
                                  User_Id = ApplicationSettings.UserId,
                                  Report_Victim = ReportPolice.Report_Victim.ToString(),
                                  Report_CrimeType = ReportPolice.Report_CrimeType.ToString(),
                                  Report_Time = ServerHelper.ServerDate(ReportPolice.TimeAndDateOfIncident),
                                  Report_Location = ReportPolice.Report_Location,
                                  Report_Outline = ReportPolice.Report_Outline,
                                  Report_Inc_Name = "1",
                                  Report_Inc_Sms = ReportPolice.Report_Inc_Sms,
                                  Report_Evidence = GetMediaItemIds,

                                  // Data protection fields
                                  Support_Only = ReportPolice.PoliceReportType == PoliceReportType.HateSupport ? "1" : "0",
                                  Vulnerable = ReportPolice.RepeatVictim ? "1" : "0",
                                  Disabled = ReportPolice.HaveDisability ? "1" : "0",
                                  Under18 = ReportPolice.Under18 ? "1" : "0",
                                  Hate_Type = ((int)ReportPolice.HateType).ToString(),
                                  Where_You_Live = ((int)ReportPolice.PoliceArea).ToString()
                                  
                              };

            return request;
        }

        private bool Succeeded(ReportToPoliceResponse response)
        {
            // Unlike the other-recipient check, this one treats a null response as failure instead
            // of reading from it.
            return response != null && response.Success == "YES" && String.IsNullOrEmpty(response.Error);
        }

        private void OnCreateReportRequestCompleted(ServerApiResponseResult<ReportToPoliceResponse> responseResult)
        {
            // The send is finished and the tracked requests cleared whatever the outcome.
            State = SendState.Finished;
            _reportJobHandler.ClearRequests();

            responseResult.Data = XmlDeserialiserHelper.ReportToPoliceResponseDeserialise(responseResult.Content);
            responseResult.Success &= Succeeded(responseResult.Data);

            // Reads fields of Data, so this trace depends on deserialisation having returned an
            // object.
            Trace.Info("Success:{0} Error:{1}  ResultId:{2}", responseResult.Data.Success, responseResult.Data.Error,responseResult.Data.ReportId);

            if (_callback != null)
            {
                _callback(responseResult.Success);
                // Cleared so that the callback fires at most once per send.
                _callback = null;
            }
        }
    }
}
