/*
 * Sends the app's account, media upload and report requests to the reporting server as form POSTs
 * through RestSharp. Each public method builds its own RestClient, adds the request's fields as
 * form parameters and starts an asynchronous execute, returning the handle at once. When the reply
 * arrives, ProcessResponse wraps it in a ServerApiResponseResult and passes it to the caller's
 * callback. Media goes up through two calls: one for the metadata and one for the file bytes,
 * which also carries a meta_id. No state is shared between calls.
 */
using Cirrious.CrossCore;
using RestSharp;
using System;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;

namespace FenmeVia.Core.Server
{
    public class ServerHttpApiService : IServerHttpApiService
    {
        /// <summary>
        /// Every request goes to ProductionBaseUrl; DevelopmentBaseUrl is not read here, so
        /// pointing the app at another server means changing this return value.
        /// </summary>
        private static string GetBaseUrl()
        {
            return RestEndPoints.ProductionBaseUrl;
        }

        /// <summary>
        /// A new client per request means concurrent calls share nothing. The user agent appends
        /// the app version, so IAppInfoService must be registered in the Mvx container before the
        /// first call, or Resolve fails here.
        /// </summary>
        private RestClient CreateRestClient()
        {
            return new RestClient(GetBaseUrl())
            {
                UserAgent = "Self Evident App " + Mvx.Resolve<IAppInfoService>().GetAppVersion()
            };
        }

        /// <summary>
        /// Posts only the email address. The reply is deserialized as UserInformationResponse, but
        /// no callback is taken, so the caller gets just the handle and never sees the outcome.
        /// </summary>
        public RestRequestAsyncHandle ForgottenPassword(ForgottenPasswordRequest forgottenPasswordRequest)
        {
            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.ForgottenPassword, Method.POST);

            restRequest.AddParameter("email", forgottenPasswordRequest.Email);

            return restClient.ExecuteAsync<UserInformationResponse>(restRequest, r =>
                {
                    // With a null callback, ProcessResponse builds the result and then drops it.
                    ProcessResponse(r, null);
                });
        }

        /// <summary>
        /// Only fields that are set go into the form: each string is sent only when non-empty, so
        /// an empty Email and a null Email both leave out the email field. Parameter names must
        /// match the server's spelling exactly, including the mixed-case SMS_code.
        /// </summary>
        public RestRequestAsyncHandle UserInformation(UserInformationRequest userInformationRequest, Action<ServerApiResponseResult<UserInformationResponse>> callback)
        {
            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.UserInformation, Method.POST);

            // Logging_In is sent only when true; false is conveyed by leaving the field out, not
            // by sending a false value.
            if (userInformationRequest.Logging_In)
            {
                restRequest.AddParameter("logging_in", userInformationRequest.Logging_In);
            }

            if (!string.IsNullOrEmpty(userInformationRequest.Email))
            {
    			restRequest.AddParameter("email", userInformationRequest.Email);
		    }

            if (!string.IsNullOrEmpty(userInformationRequest.Phone))
            {
                restRequest.AddParameter("phone", userInformationRequest.Phone);
            }

            if (!string.IsNullOrEmpty(userInformationRequest.Name))
            {
                restRequest.AddParameter("name", userInformationRequest.Name);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.Report_Name))
            {
                restRequest.AddParameter("report_name", userInformationRequest.Report_Name);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.Report_Email))
            {
                restRequest.AddParameter("report_email", userInformationRequest.Report_Email);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.Password))
            {
                restRequest.AddParameter("password", userInformationRequest.Password);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.Unique_Id))
            {
                restRequest.AddParameter("unique_id", userInformationRequest.Unique_Id);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.User_Id))
            {
                restRequest.AddParameter("user_id", userInformationRequest.User_Id);
            }
            if (!string.IsNullOrEmpty(userInformationRequest.SMS_Code))
            {
                restRequest.AddParameter("SMS_code", userInformationRequest.SMS_Code);
            }

			return restClient.ExecuteAsync<UserInformationResponse>(restRequest, r =>
            {
                ProcessResponse(r, callback);
            });
        }

        /// <summary>
        /// Looks up an account by unique id and/or user id, sending each only when non-empty; with
        /// both empty, the POST carries no fields at all.
        /// </summary>
        public RestRequestAsyncHandle GetUserInformation(GetUserInformationRequest getUserInformationRequest, Action<ServerApiResponseResult<GetUserInformationResponse>> callback)
        {
            var restClient = CreateRestClient ();
            var restRequest = new RestRequest(RestEndPoints.GetUserInformation, Method.POST);

            if (!string.IsNullOrEmpty(getUserInformationRequest.Unique_Id))
            {
                restRequest.AddParameter("unique_id", getUserInformationRequest.Unique_Id);
            }

            if (!string.IsNullOrEmpty(getUserInformationRequest.User_Id))
            {
                restRequest.AddParameter("user_id", getUserInformationRequest.User_Id);
            }
                       
            restClient.BuildUri(restRequest);

			return restClient.ExecuteAsync<GetUserInformationResponse>(restRequest, r => {
				ProcessResponse(r, callback);
			});
        }

        /// <summary>
        /// Sends the descriptive record for one media item. Most fields are added unconditionally,
        /// so the server receives every key whether or not the request object filled it in.
        /// </summary>
        public RestRequestAsyncHandle MediaMetaInformationUpload(MediaMetaInformationUploadRequest mediaMetaInformationUploadRequest, Action<ServerApiResponseResult<MediaMetaInformationUploadResponse>> callback)
        {
            // Logs only the file name, not its path, e.g. a Filename of /a/b/x.jpg is logged as
            // x.jpg.
            Trace.Info("Uploading metadata for file {0}", System.IO.Path.GetFileName(mediaMetaInformationUploadRequest.Filename));

            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.MediaInformationUpload, Method.POST);

            restRequest.AddParameter("user_id", mediaMetaInformationUploadRequest.User_Id);
            restRequest.AddParameter("unique_id", mediaMetaInformationUploadRequest.Unique_Id);
            restRequest.AddParameter("device_type", mediaMetaInformationUploadRequest.Device_Type);
            restRequest.AddParameter("media_sub_type", mediaMetaInformationUploadRequest.Media_Sub_Type);
            restRequest.AddParameter("media_type", mediaMetaInformationUploadRequest.Media_Type);

            // Image dimensions are sent only for photo reports; other media types omit
            // pixel_x_size and pixel_y_size.
            if (mediaMetaInformationUploadRequest.MediaItemType == MediaItemType.PhotoReport)
            {
                restRequest.AddParameter("pixel_x_size", mediaMetaInformationUploadRequest.Pixel_X_Size);
                restRequest.AddParameter("pixel_y_size", mediaMetaInformationUploadRequest.Pixel_Y_Size);
            }

            restRequest.AddParameter("record_date", mediaMetaInformationUploadRequest.Record_Date);
            restRequest.AddParameter("filename", mediaMetaInformationUploadRequest.Filename);
            restRequest.AddParameter("record_duration", mediaMetaInformationUploadRequest.Record_Duration);
            restRequest.AddParameter("media_location_lat", mediaMetaInformationUploadRequest.Media_Location_Lat);
            restRequest.AddParameter("media_location_lng", mediaMetaInformationUploadRequest.Media_Location_Lng);
            restRequest.AddParameter("media_upload_location_lat", mediaMetaInformationUploadRequest.Media_Location_Upload_Lat);
            restRequest.AddParameter("media_upload_location_lng", mediaMetaInformationUploadRequest.Media_Location_Upload_Lng);
            restRequest.AddParameter("item_crc", mediaMetaInformationUploadRequest.Item_CRC);

            // IsImportedMedia is a string, and any non-empty value counts: even "false" adds the
            // miscelaneous field with "non-app media". The key is spelled as the server expects
            // it.
            if (!string.IsNullOrEmpty(mediaMetaInformationUploadRequest.IsImportedMedia))
            {
                restRequest.AddParameter("miscelaneous", "non-app media");
            }

            return restClient.ExecuteAsync<MediaMetaInformationUploadResponse>(restRequest, r =>
            {
                ProcessResponse(r, callback);
            });
        }

 		/// <summary>
 		/// Uploads one media file. The request's File value is sent twice: once as a plain form
 		/// field holding the name, and once as the multipart file part with the same name.
 		/// </summary>
 		public RestRequestAsyncHandle MediaDataUpload(MediaDataUploadRequest mediaDataUploadRequest, Action<ServerApiResponseResult<MediaDataUploadResponse>> callback)
        {
            Trace.Info("Uploading media for file {0}", System.IO.Path.GetFileName(mediaDataUploadRequest.File));

            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.MediaDataUpload, Method.POST);

            restRequest.AddParameter("meta_id", mediaDataUploadRequest.Meta_Id);
            restRequest.AddParameter("user_id", mediaDataUploadRequest.User_Id);
            restRequest.AddParameter("unique_id", mediaDataUploadRequest.Unique_Id);
            restRequest.AddParameter("file", mediaDataUploadRequest.File);
            restRequest.AddParameter("record_date", mediaDataUploadRequest.Record_Date);
            restRequest.AddParameter("media_location_lat", mediaDataUploadRequest.Media_Location_Lat);
            restRequest.AddParameter("media_location_lng", mediaDataUploadRequest.Media_Location_Lng);
            
            // The stored name is turned into a full path by FileUtils, and the whole file is read
            // into memory on the calling thread before the request starts. A missing or unreadable
            // file therefore throws from this method, and the callback is never invoked.
            var path = FenmeVia.Core.Helpers.FileUtils.GetMediaStorageDir(mediaDataUploadRequest.File);
            var bytes = System.IO.File.ReadAllBytes(path);
            // The part is named "file", uses the request's file name as its file name and is
            // labelled image/jpeg for every upload.
            restRequest.AddFile("file", bytes, mediaDataUploadRequest.File, "image/jpeg");

            return restClient.ExecuteAsync<MediaDataUploadResponse>(restRequest, r =>
            {
                ProcessResponse(r, callback);
            });
        }

        /// <summary>
        /// Posts a police report with all its form fields sent unconditionally; the field names
        /// must match the server's exactly, e.g. report_crimetype and under18.
        /// </summary>
        public RestRequestAsyncHandle ReportToPolice(ReportToPoliceRequest reportToPoliceRequest, Action<ServerApiResponseResult<ReportToPoliceResponse>> callback)
        {
            Trace.Info("Sending police report");

            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.ReportToPolice, Method.POST);

            restRequest.AddParameter("user_id", reportToPoliceRequest.User_Id);
            restRequest.AddParameter("unique_id", reportToPoliceRequest.Unique_Id);
            restRequest.AddParameter("report_victim", reportToPoliceRequest.Report_Victim);
            restRequest.AddParameter("report_crimetype", reportToPoliceRequest.Report_CrimeType);
            restRequest.AddParameter("report_time", reportToPoliceRequest.Report_Time);
            restRequest.AddParameter("report_location", reportToPoliceRequest.Report_Location);
            restRequest.AddParameter("report_outline", reportToPoliceRequest.Report_Outline);
            restRequest.AddParameter("report_inc_name", reportToPoliceRequest.Report_Inc_Name);
            restRequest.AddParameter("report_inc_sms", reportToPoliceRequest.Report_Inc_Sms);
            restRequest.AddParameter("report_evidence", reportToPoliceRequest.Report_Evidence);
            restRequest.AddParameter("support_only", reportToPoliceRequest.Support_Only);
            restRequest.AddParameter("vulnerable", reportToPoliceRequest.Vulnerable);
            restRequest.AddParameter("disabled", reportToPoliceRequest.Disabled);
            restRequest.AddParameter("under18", reportToPoliceRequest.Under18);
            restRequest.AddParameter("hate_type", reportToPoliceRequest.Hate_Type);
            restRequest.AddParameter("where_you_live", reportToPoliceRequest.Where_You_Live);

            // Traces every form field with its value, so the log shows the whole report, personal
            // details included, as it is sent.
            Mvx.Trace("Report to Police API call:");
            foreach (var parameter in restRequest.Parameters)
            {
                Mvx.Trace("{0} : {1}", parameter.Name, parameter.Value);
            }

            return restClient.ExecuteAsync<ReportToPoliceResponse>(restRequest, r =>
            {
                ProcessResponse(r, callback);
            });
        }

        /// <summary>
        /// Posts a report to another recipient, following the same pattern as ReportToPolice but
        /// with a destination email and subject in place of the police-specific fields, and without
        /// tracing the parameters.
        /// </summary>
        public RestRequestAsyncHandle ReportToOther(ReportToOtherRequest reportToOtherRequest, Action<ServerApiResponseResult<ReportToOtherResponse>> callback)
        {
            Trace.Info("Sending regular report");

            var restClient = CreateRestClient();
            var restRequest = new RestRequest(RestEndPoints.ReportToOther, Method.POST);

            restRequest.AddParameter("user_id", reportToOtherRequest.User_Id);
            restRequest.AddParameter("unique_id", reportToOtherRequest.Unique_Id);
            restRequest.AddParameter("report_dest_email", reportToOtherRequest.Report_Dest_Email);
            restRequest.AddParameter("report_subject", reportToOtherRequest.Report_Subject);
            restRequest.AddParameter("report_time", reportToOtherRequest.Report_Time);
            restRequest.AddParameter("report_location", reportToOtherRequest.Report_Location);
            restRequest.AddParameter("report_outline", reportToOtherRequest.Report_Outline);
            restRequest.AddParameter("report_inc_name", reportToOtherRequest.Report_Inc_Name);
            restRequest.AddParameter("report_inc_sms", reportToOtherRequest.Report_Inc_Sms);
            restRequest.AddParameter("report_evidence", reportToOtherRequest.Report_Evidence);

            return restClient.ExecuteAsync<ReportToOtherResponse>(restRequest, r =>
            {
                ProcessResponse(r, callback);
            });
        }

        /// <summary>
        /// Turns a RestSharp reply into a ServerApiResponseResult and passes it to the callback
        /// when one is given. Success reflects only the HTTP status: a 200 reply whose Data carries
        /// the server's own error text still counts as success, so callers must also read the
        /// success and error fields inside Data.
        /// </summary>
        private void ProcessResponse<T>(IRestResponse<T> response, Action<ServerApiResponseResult<T>> callback)
        {
            // A null response ends here without invoking the callback, so the caller never hears
            // back for that request.
            if (response == null)
            {
                return;
            }

            var result = new ServerApiResponseResult<T>();
            // Only exactly 200 counts as success; any other code, for example 201 or 500, goes to
            // the failure branch below, with Data left at its default.
            if(response.StatusCode == System.Net.HttpStatusCode.OK)
            { 
                result.Data = response.Data;
                result.Content = response.Content;
                result.Success = true;

                if (callback != null)
                {
                    callback.Invoke(result);
                }
				// The early return keeps the failure branch from overwriting Success and invoking
				// the callback a second time.
				return;
            }
            
            // On failure the RestSharp error message and any body text are kept, so a server error
            // page is still readable in Content.
            result.Error = response.ErrorMessage;
            result.Content = response.Content;
            result.Success = false;
            
            if (callback != null)
            {
                callback.Invoke(result);
            }
        }
    }
}
