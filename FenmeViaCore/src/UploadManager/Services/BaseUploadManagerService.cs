/*
 * Shared helpers for upload manager services. The job and media repositories, the HTTP API service
 * and the settings are resolved from the Mvx container on every access. LoadQueue asks the job
 * repository to load its jobs. The two request builders map a MediaUploadJob with the device
 * UniqueId and UserId, the same mapping BaseReportSendService uses.
 */
using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Mappers;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using FenmeVia.Core.UploadManager.Models;

using RestSharp;

namespace FenmeVia.Core.UploadManager.Services
{
    public class BaseUploadManagerService
    {
        
        /// <summary>
        /// Resolved fresh on each access, so whatever the container has registered at that moment
        /// is what gets used.
        /// </summary>
        protected IUploadJobRepository UploadJobRepository { get { return Mvx.Resolve<IUploadJobRepository>(); } }
        protected IMediaItemRepository MediaItemRepository { get { return Mvx.Resolve<IMediaItemRepository>(); } }
        protected IServerHttpApiService ServerHttpApiService { get { return Mvx.Resolve<IServerHttpApiService>(); } }
        protected IApplicationSettings ApplicationSettings { get { return Mvx.Resolve<IApplicationSettings>(); } }

        /// <summary>
        /// Loading is delegated entirely to the repository; nothing is returned or kept here.
        /// </summary>
        public void LoadQueue() {
            UploadJobRepository.Load();
        }

        /// <summary>
        /// The details mapper is created as an instance, while the file-data mapper is called
        /// statically.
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
    }
}
