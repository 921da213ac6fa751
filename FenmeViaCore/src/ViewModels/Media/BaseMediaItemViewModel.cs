/*
 * Base for media view models, adding media repositories that are resolved from the container on
 * each access.
 */
using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.Core.ViewModels.Media
{
    public abstract class BaseMediaItemViewModel : BaseFenmeViaViewModel
    {
        protected IMediaItemRepository MediaItemRepository
        {
            get { return Mvx.Resolve<IMediaItemRepository>(); }
        }

        protected IMediaSelectedItemsRepository MediaSelectedItemsRepository
        {
            get { return Mvx.Resolve<IMediaSelectedItemsRepository>(); }
        }		
    }
}
