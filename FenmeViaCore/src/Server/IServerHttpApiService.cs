/*
 * Client-side contract for the server API, covering password reset, reading and updating user
 * information, uploading media metadata and media data, and sending reports to the police or
 * elsewhere. Each call starts a RestSharp request and returns its RestRequestAsyncHandle. Every
 * method except ForgottenPassword also takes a callback that receives a ServerApiResponseResult
 * typed to that call's response model.
 */
using RestSharp;

using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;

namespace FenmeVia.Core.Server
{
    public interface IServerHttpApiService
    {
        /// <summary>
        /// Takes no callback, so the handle is all the caller gets back.
        /// </summary>
        RestRequestAsyncHandle ForgottenPassword(ForgottenPasswordRequest forgottenPasswordRequest);
        RestRequestAsyncHandle UserInformation(UserInformationRequest userInformationRequest, System.Action<ServerApiResponseResult<UserInformationResponse>> callback);
        RestRequestAsyncHandle GetUserInformation(GetUserInformationRequest getUserInformationRequest, System.Action<ServerApiResponseResult<GetUserInformationResponse>> callback);
        RestRequestAsyncHandle MediaMetaInformationUpload(MediaMetaInformationUploadRequest mediaMetaInformationUploadRequest,System.Action<ServerApiResponseResult<MediaMetaInformationUploadResponse>> callback);
        RestRequestAsyncHandle MediaDataUpload(MediaDataUploadRequest mediaDataUploadRequest, System.Action<ServerApiResponseResult<MediaDataUploadResponse>> callback);
        RestRequestAsyncHandle ReportToPolice(ReportToPoliceRequest reportToPoliceRequest, System.Action<ServerApiResponseResult<ReportToPoliceResponse>> callback);
        RestRequestAsyncHandle ReportToOther(ReportToOtherRequest reportToOtherRequest, System.Action<ServerApiResponseResult<ReportToOtherResponse>> callback);
    }
}
