/*
 * Holds a file name and the media item the repository returns for that path. The lookup happens
 * once in the constructor, so MediaItem refers to what it returned at that moment.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.ViewModels
{
    public class StatementViewModel :BaseFenmeViaViewModel
    {
        private string _fileName;
        private MediaItem _mediaItem;

        public StatementViewModel(string fileName)
        {
            _fileName = fileName;
            _mediaItem = Mvx.Resolve<IMediaItemRepository>().GetByPath(fileName);
        }

        public MediaItem MediaItem
        {
            get { return _mediaItem; }
        }

        public string FileName { get { return _fileName; } }

    }
}
